using UnityEngine;

public class CountObjectDestroy : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	/// <summary>
	/// Frees the single flower slot, so tapping the tree can spawn a new flower.
	/// </summary>
	void OnDestroy()
	{
		Level_1_Manager.FlowerControll -= 1;
	}
}
