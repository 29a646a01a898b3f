/*
 * Sets up the battle scene's look: at Start it spawns the player car prefab and applies the sky
 * and building sprites, using the indexes stored on GamePoorManager.
 */
using UnityEngine;

public class BattleSkinManager : MonoBehaviour {


    public GameObject[] carArray;
    public Sprite[] skySprites;
    public Sprite[] buildingSprites;
    public SpriteRenderer buildingRender;
    public SpriteRenderer skyRender;
    private GameObject normalCar;

    private float posY=-3.95f;
    private void Awake()
    {
        
    }

    // Use this for initialization
    void Start () {

        SpawnNormalCar(GamePoorManager._instance.CarIndex);
        ChangeBackSkin(GamePoorManager._instance.BackThemsIndex);
	}

    /// <summary>
    /// Any object tagged as the player is destroyed before the new prefab is spawned at x 0 and
    /// posY. The index must lie within carArray.
    /// </summary>
    public void SpawnNormalCar(int index) {
        if (GameObject.FindGameObjectWithTag(GamePoorManager.TAG_PLAYER)) {
            normalCar = GameObject.FindGameObjectWithTag(GamePoorManager.TAG_PLAYER);
            Destroy(normalCar);
        }
        Instantiate(carArray[index], new Vector3(0, posY,0), Quaternion.identity);
    }

    public void ChangeBackSkin(int index) {
        // One index selects both sprites, so skySprites and buildingSprites must be parallel
        // arrays with at least index + 1 entries.
        buildingRender.sprite = buildingSprites[index];
        skyRender.sprite = skySprites[index];
    }
	
}
