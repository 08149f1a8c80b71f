/*
 * Each frame, once the game has started and the tutorial value equals 1, asks the obstacle creator
 * for obstacles a set distance ahead of the player.
 */
using UnityEngine;

public class ObsticleGeneration : MonoBehaviour {
	public GameObject player;

	//distance to generate
	public float _fAiGenerationDistence;
	public ObstacleCreation createObstacles;
	
	public GamePlayHandler GamePlayHandlervar;
	public TutorialManager TutorialManagerVar;

	public float StartTime;


	void Awake()
	{
	
	
	}
	// Update is called once per frame
	void Update () {
		
		if(GamePlayHandlervar._IsgameStart && TutorialManagerVar.CheckTutorial == 1)
		{
			// X and y stay at zero; only z follows the player, offset by the generation distance.
			createObstacles.CreateObstacles(new Vector3(0,0,player.transform.position.z+_fAiGenerationDistence));   
			
		}

		
	}

}
