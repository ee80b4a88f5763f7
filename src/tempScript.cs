/*
 * In Start, gives this object's Image a sprite made from one of four textures, chosen by the
 * object's name; any other name leaves the image unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class tempScript : MonoBehaviour {
	public Texture2D img1, img2, img3, img4;

	void Start () {
		if(gameObject.name.Equals("img1")) {
			Image image = gameObject.GetComponent<Image>();
			// Uses a fixed 250 by 200 region from the texture's bottom-left corner, whatever the
			// texture's size.
			image.sprite = Sprite.Create(img1, new Rect(0, 0, 250, 200), new Vector2(0.5f, 0.5f));
		}
		else if(gameObject.name.Equals("img4")) {
			Image image = gameObject.GetComponent<Image>();
			image.sprite = Sprite.Create(img4, new Rect(0, 0, img4.width, img4.height), new Vector2(0.5f, 0.5f));
		}
		else if(gameObject.name.Equals("img2")) {
			Image image = gameObject.GetComponent<Image>();
			// The texture is resized to the size of the image's current sprite texture before
			// replacing it.
			img2.Resize(image.sprite.texture.width, image.sprite.texture.height);
			img2.Apply();
			image.sprite = Sprite.Create(img2, new Rect(0, 0, img2.width, img2.height), new Vector2(0.5f, 0.5f));
		}
		else if(gameObject.name.Equals("img3")) {
			Image image = gameObject.GetComponent<Image>();
			// The texture is resized to 250 by 200 and then used whole.
			img3.Resize(250, 200);
			img3.Apply();	
			image.sprite = Sprite.Create(img3, new Rect(0, 0, img3.width, img3.height), new Vector2(0.5f, 0.5f));
		}
	}
}
