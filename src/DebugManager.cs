using UnityEngine;

//! デバッグマネージャ
public class DebugManager : MonoBehaviour {
	//! Use this for initialization
	void Start () {
	
	}

	//! Update is called once per frame
	void Update () {
	
	}
}
