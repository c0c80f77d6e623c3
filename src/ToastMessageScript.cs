using UnityEngine;

/// <summary>
/// Shows a short toast on the device; on this machine the device's toast is the log.
/// </summary>
public class ToastMessageScript : MonoBehaviour
{
	public void showToastOnUiThread(string toastString)
	{
		Debug.Log("toast: " + toastString);
	}
}
