/*
 * Fills one row of the cross-server score list. A header row shows three captions in a fixed
 * color. A ranked row shows the rank, or a rank sprite for ranks 1 to 3, with a background on even
 * ranks only, unless the row is the viewer's, which gets its own background and text color.
 */
using UnityEngine;

public class CrossScoreItem : MonoBehaviour {
    public GameObject Back;
    public UISprite MyBack;
    public UILabel Dec1;
    public UILabel Dec2;
    public UILabel Dec3;

    public void InitTitle(string dec1, string dec2, string dec3) {
        Dec1.text = dec1;
        Dec2.text = dec2;
        Dec3.text = dec3;
        // A header row never shows the rank sprite.
        MyBack.gameObject.SetActive(false);
        Back.SetActive(true);
        Color color = new Color(94.0f / 255.0f, 131.0f / 255.0f, 141.0f / 255.0f, 1);
        Dec1.color = color;
        Dec2.color = color;
        Dec3.color = color;
    }

    public void InitScoreItem(string dec1, string dec2, int index,bool isMine = false) {
        Dec1.text = index.ToString();
        // Large ranks are capped in display, e.g. 12345 shows "10000+"; the sprite branch below
        // never applies to them.
        if(index > 10000) {
            Dec1.text = "10000+";
        }
        // Ranks 1 to 3 swap the number for a sprite, e.g. rank 2 uses "PHB-No2"; MakePixelPerfect
        // sizes it to the sprite before the fixed 0.7 scale.
        if(index <=3 && index > 0) {
            Dec1.gameObject.SetActive(false);
            MyBack.gameObject.SetActive(true);
            MyBack.spriteName = "PHB-No" + index.ToString();
            MyBack.MakePixelPerfect();
            MyBack.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
        }else {
            MyBack.gameObject.SetActive(false);
        }
        Dec2.text = dec1;
        Dec3.text = dec2;
        // Backgrounds alternate by rank, e.g. rank 4 shows one and rank 5 does not.
        Back.SetActive(index % 2 == 0);

        if (isMine){
            Back.SetActive(true);
            Back.GetComponent<UISprite>().color = new Color(2 / 255.0f, 68 / 255.0f, 102 / 255.0f, 230 / 255.0f);
            Color color = new Color(253 / 255.0f, 149 / 255.0f, 48 / 255.0f, 1);
            Dec1.color = color;
            Dec2.color = color;
            Dec3.color = color;
        }
    }
}
