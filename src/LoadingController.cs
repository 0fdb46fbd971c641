using UnityEngine;

/// <summary>
/// Script of the Loading scene, reached from restart and next: loads the gameplay scene of the stage
/// whose isFromStage key is 1, by the scene names the menu loads.
/// </summary>
public class LoadingController : MonoBehaviour {

	public static readonly string[] stageScenes = {"GamePlayRegion01", "GamePlayRegion02", "GamePlayRegion03", "GamePlayRegion04new", "GamePlayRegion05new", "GamePlayRegion06new 1", "GamePlayRegion07new 1"};

	void Start () {
		for(int i = 0; i < stageScenes.Length; i++)
		{
			if(PlayerPrefs.GetInt("isFromStage0" + (i+1)) == 1)
			{
				Application.LoadLevelAsync(stageScenes[i]);
				return;
			}
		}
	}
}
