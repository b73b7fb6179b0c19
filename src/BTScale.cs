/*
 * Once at start, sizes its RectTransform to realwidth by realheight times the smaller of the
 * parent's two size ratios.
 */
using UnityEngine;
public class BTScale : MonoBehaviour {
	public RectTransform parentsize;
	public float realwidth;
	public float realheight;

	void Start () {
		float pw=parentsize.rect.width/1032.0f;
		float ph=parentsize.rect.height/600.0f;
		float scale=0.0f;
		// A 516 by 600 parent gives pw 0.5 and ph 1, so scale is 0.5.
		if(pw < ph){
			scale=pw;
		}else{
			scale=ph;
		}
		this.gameObject.GetComponent<RectTransform>().sizeDelta=new Vector2(realwidth*scale,realheight*scale);
	}
}
