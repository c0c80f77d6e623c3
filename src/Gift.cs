using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// One daily gift tile: shows a claimed gift's amount, highlights today's gift, and opens it on
/// tap.
/// </summary>
public class Gift : MonoBehaviour, IPointerDownHandler
{
	public Image ImageGift;
	public Text TextGift;
	public int id;
	public Sprite On;
	public GameObject MessageGift;
	public GameObject ShineOn;

	void Start()
	{
		//Подарок уже открыт - закроем его и выведем сообщение кто прав
		if (Var.openGift[id] == 1)
		{
			Destroy(ImageGift); 
			Destroy(ShineOn);

			//Unity gift
			if (id == 6)
			{
				Destroy(GameObject.Find("ShineGift"));
			}

			TextGift.gameObject.SetActive(true);
			// A claimed gift shows the amount stored under the key "gift" + id.
			TextGift.text = "+" + PlayerPrefs.GetInt("gift" + id).ToString();
		}
		else if (id == Var.day)//если подарок сегодня. Подсветка или его не показываем
		{
			GetComponent<Image>().sprite = On; //"Подсвечиваем сегодня" - без адинистрации всегда подсветка
		}
		else
		{
			Destroy(ShineOn);
		}

	}

	//Клик на подарок
	public void OnPointerDown(PointerEventData eventData)
	{
		// Only today's gift can be opened, and only once. Opening it closes the whole gift panel.
		if (id == Var.day && Var.openGift[id] == 0)//подарок сегодня и он не открыт, показываем сообщение
		{
			GameObject Mes = Instantiate(MessageGift, GameObject.Find("UI").transform);
			if (id>0)
			{
				Mes.transform.localPosition = new Vector3(0, 0, 0);
			}
			Mes.GetComponent<MessageGift>().ShowMessage(id);
			Destroy(transform.parent.gameObject);
		}
	}
	//Закрываем панель
	public void ClosePanel()
	{
		Destroy(transform.parent.gameObject);
	}
}
