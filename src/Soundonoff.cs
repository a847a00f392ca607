using UnityEngine;

public class Soundonoff : MonoBehaviour {
		public UIButton btnSprite;
		// Use this for initialization
		void Start () {
		
		}
		
		// Update is called once per frame
		void Update () {
			
		}
		
		/// <summary>
		/// AudioListener.pause silences all audio, and the sprite shows the new state.
		/// </summary>
		void OnClick(){

			if(AudioListener.pause)
			{AudioListener.pause=false;

				btnSprite.normalSprite="sound-button";
			}
			else
			{
				AudioListener.pause=true;
				btnSprite.normalSprite="sound-button-off";
			}
		}
	}
