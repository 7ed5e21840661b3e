/*
 * Locks non-login scenes to landscape. It then downloads a banner image chosen by the saved
 * language and shows it both as the texture on this object's Renderer and as a UI sprite.
 * GameBanner is switched on only after a successful download.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PublicidadScript : MonoBehaviour {

    public Image Banner;
    public SpriteRenderer _spriterenderer;
    public string url;
	public GameObject GameBanner;

    public int ResolucionWidth= 1600;	
	public int ResolucionHeight= 900;	
	
    private void Awake() {
		// The LandscapeLeft assignment first puts the screen in landscape. AutoRotation then
		// allows turning between the two landscape sides only, since both portrait directions are
		// disabled.
		if(!Application.loadedLevelName.Equals("Level-Login")){
			Screen.orientation = ScreenOrientation.LandscapeLeft;
			Screen.orientation = ScreenOrientation.AutoRotation;
			Screen.autorotateToPortrait = false;
			Screen.autorotateToPortraitUpsideDown = false;
			Screen.autorotateToLandscapeRight = true;
			Screen.autorotateToLandscapeLeft = true;
		}
    }

    private void Start ()
    {
        // Language 0, a missing key (which reads as 0), 3 and any other value all get the Spanish
        // banner. Only 1 and 2 get their own images.
        switch (PlayerPrefs.GetInt("idioma"))
        {
            case 0:
                url = "https://banners.example/banner/BannerHorizontalEspanol.png";
                break;
            case 2:
                url = "https://banners.example/banner/BannerHorizontalPortuges.png";
                break;
            case 1:
                url = "https://banners.example/banner/BannerHorizontalIngles.png";
                break;
            default:
                url = "https://banners.example/banner/BannerHorizontalEspanol.png";
                break;
        }
        StartCoroutine(FuntionBanner());
    }


    IEnumerator FuntionBanner() {
        WWW www =
                       new WWW(url);
        // Waits until the request finishes, then checks the result.
        yield return www;

		
		if (string.IsNullOrEmpty (www.error)) {
			if (www.isDone) {
				Renderer renderer = GetComponent<Renderer> ();
				Texture2D textura = www.texture;
				renderer.material.mainTexture = textura;
				// The sprite is cut from a fixed rect of ResolucionWidth × ResolucionHeight (1600
				// × 900 by default) at the lower-left corner, so the texture must be at least that
				// large. The pivot is the lower-left corner, at 100 pixels per unit.
				_spriterenderer.sprite = Sprite.Create (textura, new Rect (0, 0, ResolucionWidth, ResolucionHeight), Vector2.zero, 100);
				this.Banner.sprite = _spriterenderer.sprite;
				GameBanner.SetActive (true);
			}
		} else
			print("NO SE DESCARGO EL BANNER");
		www.Dispose();
    }

}
