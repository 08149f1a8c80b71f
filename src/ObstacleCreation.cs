/*
 * Spawns obstacle patterns one at a time from the current difficulty set in a shuffled order, and
 * steps through five modes as each set's levelDuration runs out. In EASY mode one police car may
 * replace a pattern at a random slot, and patterns pause until the wait coroutine clears the
 * police flag two seconds later. init must run before CreateObstacles.
 */
using UnityEngine;
using System.Collections;

public class ObstacleCreation : MonoBehaviour {
	public ObstacleCreation _instance;
	public ObstacleInfo[] obstacleInfo;
	//Creation Points
	public Transform[] twoInitPoints;

	/// <summary>
	/// 	Difficulty Settings
	/// </summary>
	private ObstacleInfo currentSets;
	private float levelStartTime;
	public int difficultyIndex; 
    public static ObstacleCreation instance;

	public GameObject loadedpattern;
	/// <summary>
	/// Shuffled prefab indices for the current set; it needs at least as many slots as the set has
	/// prefabs.
	/// </summary>
	public int[]a;
	private int k;
	private int m;
	public enum mode
		{
		EASY,
		EASY1,
		MEDIUM,
		MEDIUM1,
		HARD,
	}
	public mode currentMode;
	int j=1;
    public GameObject PoliceCar;


	void Start()
	{
		init();
		instance = this;
	}

	void Awake()
	{
		_instance = this;
	}

	public void CreateObstacles( Vector3 creationPoint)
	{
		if(Time.time - levelStartTime>=currentSets.levelDuration)
		{
			changeDifficulty();
		}

		// Unity treats a destroyed object as null, so a new pattern spawns only after the loaded
		// one is gone.
		if(loadedpattern==null)
		{
		if(currentMode == mode.EASY && _bOnceCopGenerate==false && _bIsgenerated==true && PlayerPrefs.GetInt("CopUnlock")==0)
		{
			m=Random.Range(0,10);
			_bOnceCopGenerate=true;

		}
		// The cop triggers when k reaches the random slot m; m is then set to 12 so that slot no
		// longer matches.
		if((m==k)&&_bOnceCopGenerate==true && PlayerPrefs.GetInt("CopUnlock")==0)
		{
			GamePlayHandler.instance._bIsPoliceActive=true;
            m=12;
		}

		if(GamePlayHandler.instance._bIsPoliceActive==false)
		{
			loadedpattern = Instantiate(currentSets.obstaclePrefab[a[k]],  creationPoint, currentSets.obstaclePrefab[a[k]].transform.rotation) as GameObject;
			k++;
			if(k >= currentSets.obstaclePrefab.Length)
			{
				k=0;
				GenerateUniqueRandomNumber ();
			}
		}
		else
		{
			// j allows a single police car per init.
			if(j==1)
			{
                Instantiate(PoliceCar,creationPoint,PoliceCar.transform.rotation);
                j++;
                StartCoroutine(wait());
			}
		}
    }
	}

	private bool _bOnceCopGenerate;
	private bool _bIsgenerated;


	public void changeDifficulty()
	{
		if(currentMode!=mode.HARD)
		{
			difficultyIndex++;
			// The index is read before the bounds check, so with three entries EASY moves to EASY1
			// at index 1, then index 2 fails 2<2 and goes straight to HARD.
			currentSets = obstacleInfo[difficultyIndex];
			levelStartTime = Time.time;
		}
		if(difficultyIndex<obstacleInfo.Length-1&&currentMode!=mode.HARD)
		{
			if(currentMode==mode.EASY)
			{
				k=0;
				GenerateUniqueRandomNumber();
				currentMode=mode.EASY1;

			}
			else if(currentMode==mode.EASY1)
			{
				DestroyCop();
				k=0;
				GenerateUniqueRandomNumber();
				currentMode=mode.MEDIUM;
			}
			else if(currentMode==mode.MEDIUM)
			{

				k=0;
				GenerateUniqueRandomNumber();
				currentMode=mode.MEDIUM1;
			}
			else if(currentMode==mode.MEDIUM1)
			{
				k=0;
				GenerateUniqueRandomNumber();
				currentMode=mode.HARD;
			}
		}
		else
		{
			// In HARD the set stays the same; only a reshuffle and a fresh timer begin another
			// period.
			k=0;
			GenerateUniqueRandomNumber();
			levelStartTime = Time.time;
			currentMode=mode.HARD;
		}
	}

	public void init()
	{
		CheckCopgenerattion();
		j=1;
		k=0;
		m=0;
		_bOnceCopGenerate=false;
		currentSets = obstacleInfo[0];
		levelStartTime = Time.time;
		difficultyIndex = 0;
		currentMode = mode.EASY;
		GenerateUniqueRandomNumber ();
	}

	public int TotalRandomNumber;

	/// <summary>
	/// Builds a permutation of 0..n-1 by rejection: a is cleared to -1 and each draw from
	/// Random.Range(0,n) is kept only if not already there. For n=3: draw 2 → a[0]=2; 2 again is
	/// rejected; 0 → a[1]=0; 1 → a[2]=1. The local j here is separate from the field j.
	/// </summary>
	void GenerateUniqueRandomNumber()
	{
		int i = 0;
		int j = 0;
		int check = 0;
		int flag= -1;

		TotalRandomNumber=currentSets.obstaclePrefab.Length ;
		for(i=0;i<TotalRandomNumber;i++)
		{
			a[i]=-1;
		}
	    i=0;
		while(i<TotalRandomNumber)
		{
			check = (int)Random.Range(0,TotalRandomNumber);
			for(j=0;j<TotalRandomNumber;j++)
			{
				if(check==a[j])
				{
					flag=0;
					break;
				}
				flag=1;
			}
			if(flag==1)
			{
				a[i]=check;
				i++;
			}
		}
	}

	void  CheckCopgenerattion()
	{
		int Randomvalue=Random.Range(0,10);
		if(Randomvalue<=10)
		{ 
			_bIsgenerated=true;

		}
		else
		{
			_bIsgenerated=false;
		}
	}

	IEnumerator wait()
	{
        yield return new WaitForSeconds(2);
        GamePlayHandler.instance._bIsPoliceActive = false;


	}

    private void DestroyCop()
    {
        if(GameObject.Find("PoliceCar(Clone)") != null)
        {
            Destroy(GameObject.Find("PoliceCar(Clone)"));
            // The rider outlasted the pursuit.
            PlayerController.instance.PopUP("EvadePersuit");
        }
    }
}


#region ObstacleInfo class
/// <summary>
/// One difficulty step: its prefab patterns and how many seconds of Time.time it lasts.
/// </summary>
[System.Serializable]
public class ObstacleInfo
{
	public string name;
	public GameObject[] obstaclePrefab;
	public float levelDuration;
}
#endregion
