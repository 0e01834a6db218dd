/*
 * Hides the loading panel once it has been active longer than Common.LoadingWaitingTime, running
 * closeCallback once first. Disabling the panel in any way resets the timer and drops the
 * callback.
 */
using UnityEngine;

public class LoadingTopPanel : MonoBehaviour
{
	float showLoadingTimer = 0.0f;
	public System.Action	closeCallback;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void FixedUpdate()
	{
		if(this.gameObject.activeInHierarchy)
		{
			showLoadingTimer += Time.deltaTime;

			if(showLoadingTimer > Common.LoadingWaitingTime)
			{
				if(null != closeCallback)
				{
					closeCallback();
					closeCallback = null;
				}

				gameObject.SetActive(false);
				showLoadingTimer = 0.0f;
			}
		}
	}

	void OnDisable()
	{
		showLoadingTimer = 0.0f;
		closeCallback = null;
	}
}
