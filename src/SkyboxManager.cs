/*
 * Keeps this object following the camera in z only, while x and y stay at the stored offset. Each
 * frame it also turns the skybox by yunSpeed degrees. At start it enables the low water below High
 * quality and the high water otherwise.
 */
using UnityEngine;
using dradevan.Share;

public class SkyboxManager : MonoBehaviour {
	public Camera mainCamera;
	public GameObject waterLow;
	public GameObject waterHight;
	public Transform skyBox;
	public float yunSpeed = 0.03f;
	
	void Start(){
		if(GodBLL.quality < Enum_Quality.High){
			waterLow.SetActive(true);
			waterHight.SetActive(false);
		}else{
			waterLow.SetActive(false);
			waterHight.SetActive(true);
		}
	}
	
	//跟着摄影机走
	private Vector3 v3Delta;
	public void InitDeltaPosition(){
		v3Delta = Vector3.zero;
	}
	
	//跟隨方式2
	void LateUpdate () {
		Vector3 v3 = v3Delta + mainCamera.transform.position;
		v3.y = v3Delta.y;
		v3.x = v3Delta.x;
		transform.position = v3;
		if(null != skyBox){
			Vector3 v3Rotate = skyBox.localEulerAngles;
			v3Rotate.y += yunSpeed;
			v3Rotate.y %= 360;
			skyBox.localEulerAngles = v3Rotate;
		}
	}

	void OnDestroy(){
		CancelInvoke();
	}
}
