/*
 * Pause overlay that is also its own resume button. Clicking it sets Time.timeScale back to 1,
 * returns the BattleManager to the battle state and hides the panel. The panel starts hidden, and
 * ShowPanel brings it back.
 */
using UnityEngine;

public class PausePanelContro : MonoBehaviour {

    private BattleManager battleManager;
    private UIButton reSumeBtn;

    private void Awake()
    {
        battleManager = GameObject.FindGameObjectWithTag(GamePoorManager.TAG_BATTLE_CONTROLLER).GetComponent<BattleManager>();
        reSumeBtn = GetComponent<UIButton>();
        reSumeBtn.onClick.Add(new EventDelegate(OnClick));
    }

    private void Start()
    {
        gameObject.SetActive(false);
    }

    public void ShowPanel() {
        gameObject.SetActive(true);
    }
	
    private void HidenPanel() {
        gameObject.SetActive(false);
    }

    private void OnClick()
    {
        Time.timeScale = 1;
        battleManager.GameState = EGameState.GameBattle;
        HidenPanel();
    }

}
