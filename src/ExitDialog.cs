/*
 * Slides the exit dialog to the origin while Escape is held and back to x = 10 on No or Rate,
 * keeping GameManager.Instance.b_ExitDialogEnable in step with whether it is shown; Yes quits the
 * application.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExitDialog : MonoBehaviour
{
	void Update(){
		
		// GetKey stays true on every frame the key is held, so the move tween and flag are
		// reapplied each frame.
		if (Input.GetKey(KeyCode.Escape)){
			iTween.MoveTo(gameObject, iTween.Hash ("position", new Vector3(0, 0,0),"easeType", iTween.EaseType.easeOutQuad, "time", 0.3f, "oncomplete",string.Empty, "oncompletetarget", gameObject));
			GameManager.Instance.b_ExitDialogEnable = true;
		}
	}

	void BtnYes(){
		Application.Quit();
	}

	void BtnNo()
	{
		GameManager.Instance.b_ExitDialogEnable = false;
		iTween.MoveTo(gameObject, iTween.Hash ("position", new Vector3(10, 0,0),"easeType", iTween.EaseType.easeOutQuad, "time", 0.3f, "oncomplete",string.Empty, "oncompletetarget", gameObject));
	}

	void BtnRate(){
		GameManager.Instance.b_ExitDialogEnable = false;
		TsAdsManager.RateUs();
		iTween.MoveTo(gameObject, iTween.Hash ("position", new Vector3(10, 0,0),"easeType", iTween.EaseType.easeOutQuad, "time", 0.3f, "oncomplete",string.Empty, "oncompletetarget", gameObject));
	}
}
