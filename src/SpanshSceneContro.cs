using UnityEngine;
using UnityEngine.SceneManagement;

public class SpanshSceneContro : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Invoke finds the method by name, so keep ChangeScene's name matching.
        Invoke("ChangeScene", 1f);
    }

    void ChangeScene()
    {
        // Build index 1 must stay the next scene.
        SceneManager.LoadScene(1);
    }
}
