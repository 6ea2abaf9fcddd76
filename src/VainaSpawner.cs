/*
 * Spawns pods from this object's collider: after 5 seconds it calls NewVainaInstance every
 * GameData.vainaActualTimer seconds, placing each pod at a random point in the box and aiming it
 * at the destino plane, until GameData.vainaLevelCount pods exist or the game is over. The prefab
 * depends on the player level read once in Start.
 */
using System.Collections.Generic;
using UnityEngine;

public class VainaSpawner : MonoBehaviour {

	public GameObject myPrefab0;
	public GameObject myPrefab1;
	public GameObject myPrefab2;
	public GameObject myPrefab3;
	public GameObject myPrefab4;
	public GameObject myPrefab5;

	public List<GameObject> myListOfLevelPrefabs;

	public GameObject mySpawnSpace;
	public GameObject myDestinySpace;

	public Collider mySpawnSpaceCollider;
    public Vector3 mySpawnSpaceBorders;
    public Vector3 mySpawnLocation;

    public GameObject theVainaLaunchedIndicator;

    public int myPlayerLevel;

    bool stopSpawning;
    int vainacount;

	private void Awake()
	{
		mySpawnSpace = gameObject;
		mySpawnSpaceCollider = mySpawnSpace.GetComponent<Collider>();
		mySpawnSpaceBorders = mySpawnSpaceCollider.bounds.size;

		myDestinySpace = GameObject.FindGameObjectWithTag("destino");

		vainacount = 0;
		stopSpawning = false;

		// Sets how many pods remain to be caught or missed; VainaPaths lowers this as each pod
		// ends.
		GameData.vainasLeftToDestroy = GameData.vainaLevelCount;
    }

    void Start () {
        
        myPlayerLevel = GameData.playerLevel;
        float tmpStart;

        if(myPlayerLevel == 0)
        {
            tmpStart = 5.0f;
        }
        else
        {
            tmpStart = 5.0f;
        }

        // InvokeRepeating finds the method by its name string, so renaming NewVainaInstance stops
        // spawning without a compile error.
        InvokeRepeating("NewVainaInstance", tmpStart, GameData.vainaActualTimer);

    }
	
	void Update () {

		if (stopSpawning)
        {
			CancelInvoke();
		}

		if(GameData.isGameOver)
		{
			CancelInvoke();
		}

	}

	void NewVainaInstance()
	{

        //aqui debo hacer los calculos para la posicion aleatoria de salida
        float xMax = mySpawnSpaceBorders.x / 2.0f;
		float yMax = mySpawnSpaceBorders.y / 2.0f;
        // A magnitude from 0 to half the box size with a random sign gives an offset anywhere
        // within the box around its centre; z stays at the box centre.
        float xRand = Random.Range(0.0f, xMax);
        float yRand = Random.Range(0.0f, yMax);

        float signX = Random.Range(0.0f, 1.0f);
        float signY = Random.Range(0.0f, 1.0f);

        if (signX < 0.5f)
        {
            xRand = -xRand;
        }

        if (signY < 0.5f)
        {
            yRand = -yRand;
        }

        mySpawnLocation = new Vector3 (mySpawnSpace.transform.position.x + xRand, mySpawnSpace.transform.position.y + yRand, mySpawnSpace.transform.position.z);

        GameObject tmpVaina = SelectVainaAccordingToLevel(myPlayerLevel);

        GameObject tmpBoom = Instantiate(theVainaLaunchedIndicator, mySpawnLocation, Quaternion.identity);
        Destroy(tmpBoom, 1.0f);

        tmpVaina = Instantiate(tmpVaina, mySpawnLocation, Quaternion.identity);
        tmpVaina.transform.LookAt(myDestinySpace.transform);

        vainacount++;
        // The count rises by one per call, so for a positive vainaLevelCount spawning stops after
        // that many pods.
        if(vainacount == GameData.vainaLevelCount)
        {
            stopSpawning = true;
        }
	}

    GameObject SelectVainaAccordingToLevel(int usrlvl)
    {

        // Levels go in bands of five: 0 to 4 gives prefab 0, 5 to 9 prefab 1, up to 25 to 29 for
        // prefab 5, so level 12 gives prefab 2. Negative levels fall in the first band.
        if(usrlvl <= 4)
        {
            return myPrefab0;
               
        }

        if(usrlvl <= 9)
        {
            return myPrefab1;
        }

        if(usrlvl <= 14)
        {
            return myPrefab2;
        }

        if(usrlvl <= 19)
        {
            return myPrefab3;
        }

        if(usrlvl <= 24)
        {
            return myPrefab4;
        }

        if(usrlvl <= 29)
        {
            return myPrefab5;
        }

        return SelectVainaOver30();
    }


    GameObject SelectVainaOver30()
    {

        // Picks 0 to 119: prefab 0 gets 8 values, prefab 1 gets 11, prefab 2 gets 10, prefab 3
        // gets 12, prefab 4 gets 15 and prefab 5 the remaining 64, about 53 percent.
        int tmpVainaRandom = Random.Range(0, 120);

            if(tmpVainaRandom < 8)
            {
                return myPrefab0;
            }
            if(tmpVainaRandom <= 18)
            {
                return myPrefab1;
            }
            if(tmpVainaRandom <= 28)
            {
                return myPrefab2;
            }
            if(tmpVainaRandom <= 40)
            {
                return myPrefab3;
            }
            if(tmpVainaRandom <= 55)
            {
                return myPrefab4;
            }

            return myPrefab5;
    }

}
