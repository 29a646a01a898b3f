// Stand-in for NGUI's EventDelegate: wraps a parameterless callback; Execute runs a list of them.
using System.Collections.Generic;

public class EventDelegate
{
    public delegate void Callback();

    private readonly Callback mCallback;

    public EventDelegate(Callback call)
    {
        mCallback = call;
    }

    /// <summary>Runs the wrapped callback, if there is one.</summary>
    public void Execute()
    {
        if (mCallback != null) mCallback();
    }

    /// <summary>Runs every delegate of the list in order; ones added while running also run.</summary>
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        for (int i = 0; i < list.Count; ++i)
        {
            EventDelegate del = list[i];
            if (del != null) del.Execute();
        }
    }
}
