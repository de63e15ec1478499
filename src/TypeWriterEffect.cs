/*
 * Types word into the Text component, one character every delayTime seconds. For each letter other
 * than a space, it plays typeSound if a clip is set. Start fetches the components and starts the
 * coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(AudioSource))]
public class TypeWriterEffect : MonoBehaviour {

	public float delayTime;
	public AudioClip typeSound;
	public AudioSource  audio;
	public string word;

	public Text textComponent;
	// Use this for initialization
	void Start () {
		textComponent = gameObject.GetComponent<Text> ();
		audio = gameObject.GetComponent<AudioSource> ();
		StartCoroutine ("TypeText");
	}
	
	IEnumerator TypeText(){
		foreach (char letter in word.ToCharArray()) {
			// Appends to the current text, so any text already there stays in front.
			textComponent.text += letter;

			// Spaces make no sound.
			if (typeSound && letter != ' ') {
				audio.PlayOneShot (typeSound);
			}
			yield return new WaitForSeconds (delayTime);
		}
	}
	// Update is called once per frame
	void Update () {
		
	}
}
