using UnityEngine;

/// <summary>
/// Followers bonus button: while the bonus runs taps earn x1.3 followers (Var.BonusF) and the
/// button is closed. lock2 shows while two ads are still owed.
/// </summary>
public class BonusF : MonoBehaviour
{
	//можно ли запустить бонус
	public bool bonusOpen = true;
	//время действия бонуса в секундах
	public float bonusTime = 60f;
	//второй замок
	public GameObject lock2;

	void Start()
	{
		lock2.SetActive(Var.closeBonusF == 2);
	}

	public void BonusBegin()
	{
		bonusOpen = false;
		Var.BonusF = true;
		//запуск снова ставит два замка
		lock2.SetActive(true);
		Invoke("BonusEnd", bonusTime);
	}

	void BonusEnd()
	{
		Var.BonusF = false;
		bonusOpen = true;
	}
}
