using UnityEngine;
using System.Collections;

public class IncreaseCountLabel : MonoBehaviour {

	UILabel		countLabel;

	// Use this for initialization
	void Awake () {
		countLabel = this.GetComponent<UILabel>();
	}
	
    //endEventListener End 되었을 때 보낼 메시지를 받을 객체
    //endFunction End 되었을 때 보낼 메시지명
	public IEnumerator StartCounter(int endValue, float playTime, GameObject endEventListener = null, string endFunction = "")
	{
		float currentTime = 0.0f;
		int value = 0;

		while(currentTime < playTime)
		{
			// Progress is currentTime / playTime, so e.g. endValue 1000 over 2 seconds shows about
			// 500 after 1 second; the loop keeps playTime above zero here.
			value = (int)Mathf.Lerp (0.0f, endValue, currentTime / playTime);
			countLabel.text = value.ToString("#,##0");
			currentTime += Time.deltaTime;
			yield return null;
		}

		// Set the exact end value after the loop, since the last lerped frame stops short of it.
		countLabel.text = endValue.ToString("#,##0");

        if (null != endEventListener)
        {
            endEventListener.SendMessage(endFunction);
        }
	}
}
