/*
 * Shows a debug overlay only when mDebugTool is set: Start hides the object and both text meshes
 * otherwise, and Update counts frames, averages them per half-second window and shows the saved
 * eraser points.
 */
using UnityEngine;

public class DebugTool : SingletonCustom<DebugTool>
{
	const float INTERVAL = 0.5f;
    public bool mDebugTool= false;
    
    float               mOldTime    = 0.0f;
    int                 mFrame      = 0;
    public tk2dTextMesh mFPS        = null;
	
	public tk2dTextMesh mDebugText = null;
	
	
	void Start()
	{
	    gameObject.SetActive(mDebugTool);
	    mFPS.gameObject.SetActive(mDebugTool);
		mDebugText.gameObject.SetActive(mDebugTool);
	       
	    mOldTime    = Time.realtimeSinceStartup;

	}

	// Update is called once per frame
	void Update () 
	{
    if(!mDebugTool){
   	    return;
        }

        mFrame++;

  	    // Real time since startup ignores Time.timeScale, so the rate stays correct when the game
  	    // is slowed or paused.
  	    float time = Time.realtimeSinceStartup - mOldTime;
  	    if(time >= INTERVAL)
        {
  	        // For example, 30 frames over 0.52 seconds shows about 57.7.
  	        mFPS.text = "FPS : " + (mFrame / time).ToString();

            mOldTime = Time.realtimeSinceStartup;
            mFrame   = 0;
        }
		
		mDebugText.text = GameSaveData.GetEraserPoint().ToString();
	}
	
	public void SetDebugText(string _text){
		mDebugText.text = _text;
	}
	    
}

public class GoogleProductTemplate{
	public string SKU;
	public string price;
	public string title;
	public string description;
	public string priceAmountMicros;
	public string priceCurrencyCode;
}
