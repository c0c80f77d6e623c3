using UnityEngine;

/// <summary>
/// Views bonus button: while the bonus runs taps earn double (Var.BonusV) and the button is closed.
/// </summary>
public class BonusV : MonoBehaviour
{
	//можно ли запустить бонус
	public bool bonusOpen = true;
	//время действия бонуса в секундах
	public float bonusTime = 60f;

	public void BonusBegin()
	{
		bonusOpen = false;
		Var.BonusV = true;
		Invoke("BonusEnd", bonusTime);
	}

	void BonusEnd()
	{
		Var.BonusV = false;
		bonusOpen = true;
	}
}
