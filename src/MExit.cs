/*
 * Exit confirmation dialog: accepting sets the exit flag on AdsManager and shows an interstitial
 * ad, cancelling hides the dialog, and the backdrop is dimmed to half opacity.
 */
using UnityEngine;

public class MExit : MonoBehaviour {

	public MButton accessBtn;
	public MButton cancelBtn;
	public MLabel  text;
    public GameObject back;

    // Use this for initialization
    void Start () {
        text.text = "Are you sure?";
		accessBtn.onClick = delegate(MButton a) 
		{
               AdsManager.Instance.exitAds = true;             
               AdsManager.Instance.ShowInterstitial();		
        };
		cancelBtn.onClick = delegate(MButton a) 
		{
			this.gameObject.SetActive (false);           
		};
        back.GetComponent<MSprite>().alpha = 0.5f;
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
