using UnityEngine;

/// <summary>
/// The screen's sounds, each played by the script that needs it.
/// </summary>
public class SoundBar : MonoBehaviour
{
	public AudioSource Click;
	public AudioSource Bonus;
	public AudioSource Yes;
	public AudioSource No;
	public AudioSource Point;
	public AudioSource New_Ach;
	//звуки ачивки гугл
	public AudioSource SoundAch1;
	public AudioSource SoundAch2;
	public AudioSource SoundAch3;
	public AudioSource SoundAch4;
}
