/*
 * While this object's trigger overlaps the objects named Kemduongthe1 to Kemduongthe3, each one
 * fades in and, once opaque, is tagged Kemduongthe and its help object is hidden. When all three
 * carry the tag, Update plays a finish sound, spawns eff, calls StopMove and SetPosDefault(false)
 * on drap, and after 1.1 s enables ClearKemduongthe and activates NextItem.
 */
using UnityEngine;

public class showKemduongda : MonoBehaviour
{
	public GameObject[] Help;

	public GameObject eff;

	public Transform TransformEff;

	public DrapItem drap;

	public ActiveToPlay NextItem;

	public ClearKemduongthe ClearKemduongthe;

	private bool Check;

	private void Start()
	{
	}

	private void Update()
	{
		if (Time.timeScale == 0f)
		{
			return;
		}
		if (!Check)
		{
			return;
		}
		// Needs exactly three objects with this tag in the scene; any other count keeps waiting.
		if (GameObject.FindGameObjectsWithTag("Kemduongthe").Length != 3)
		{
			return;
		}
		if (GameObject.Find("BGScreen") != null)
		{
			GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioFinishAction();
		}
		Check = false;
		if (eff != null)
		{
			Instantiate(eff, TransformEff.position, Quaternion.identity);
		}
		drap.StopMove();
		drap.SetPosDefault(false);
		Invoke("NextGroup", 1.1f);
	}

	private void NextGroup()
	{
		ClearKemduongthe.enabled = true;
		NextItem.Active();
	}

	private void OnTriggerStay2D(Collider2D other)
	{
		for (int i = 1; i <= 3; i++)
		{
			if (other.gameObject.name == "Kemduongthe" + i)
			{
				// A finished item no longer arms the check, so the completion steps run once.
				if (other.gameObject.tag != "Kemduongthe")
				{
					Check = true;
				}
				Color color = other.GetComponent<SpriteRenderer>().color;
				// Alpha rises by 0.025 per physics step of contact, so starting from 0 it needs
				// about 40 steps to reach 1.
				color = new Color(color.r, color.g, color.b, color.a + 0.025f);
				other.GetComponent<SpriteRenderer>().color = color;
				if (color.a >= 1f)
				{
					Help[i - 1].SetActive(false);
					// NextItem must carry a DrapItem whose Help2 array has room for index i - 1.
					NextItem.GetComponent<DrapItem>().Help2[i - 1] = Help[i - 1];
					other.gameObject.tag = "Kemduongthe";
				}
			}
		}
	}
}
