/*
 * Makes two light renderers flicker. An endless Invoke chain, started one second after Start,
 * flips FadeFlag between "Out" and "In" at random intervals of up to one second. LateUpdate moves
 * both materials' alpha toward 1 or 0 accordingly.
 */
using UnityEngine;

public class CarsLight : MonoBehaviour {
	public Renderer LeftLightMat;
	public Renderer RightLightMat;
	string FadeFlag = string.Empty;
	void Start () {
		Invoke("FadeOut",1.0f);
	}
	void FadeOut(){
		FadeFlag = "Out";
		Invoke("FadeIn",Random.Range(0.0f,1.0f));
	}
	void FadeIn(){
		FadeFlag = "In";
		Invoke("FadeOut",Random.Range(0.0f,1.0f));
	}
	void LateUpdate () {
		if(FadeFlag == "Out"){
			// Only the left light's alpha is tested and the right one follows it. At 5 per second
			// a full 0-to-1 change takes 0.2 seconds, and the last step may pass 1 slightly.
			if(LeftLightMat.material.color.a < 1.0f){
				LeftLightMat.material.color = new Color(LeftLightMat.material.color.r,LeftLightMat.material.color.g, LeftLightMat.material.color.b, LeftLightMat.material.color.a + 5.0f * Time.deltaTime);
				RightLightMat.material.color = new Color(RightLightMat.material.color.r,RightLightMat.material.color.g, RightLightMat.material.color.b, RightLightMat.material.color.a + 5.0f * Time.deltaTime);
			}
		}else{
			if(FadeFlag == "In"){
				if(LeftLightMat.material.color.a > 0.0f){
					LeftLightMat.material.color = new Color(LeftLightMat.material.color.r,LeftLightMat.material.color.g, LeftLightMat.material.color.b, LeftLightMat.material.color.a - 5.0f * Time.deltaTime);
					RightLightMat.material.color = new Color(RightLightMat.material.color.r,RightLightMat.material.color.g, RightLightMat.material.color.b, RightLightMat.material.color.a - 5.0f * Time.deltaTime);
				}
			}
		}
	}
}
