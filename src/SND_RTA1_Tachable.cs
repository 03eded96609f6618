/*
 * Lets an object be struck through on a level. Start finds the level manager for nivel 1–3 and
 * saves the starting position. Each tachar call counts as an action on that manager. Only while
 * the manager's tachar flag is on does it toggle tachado and update the strike mark. If nivel is
 * not 1–3, Manager keeps its Inspector value and tachar does nothing.
 */
using UnityEngine;

public class SND_RTA1_Tachable : MonoBehaviour
{
	public GameObject Manager;
    public GameObject tacha;
	public int nivel;
	public Vector3 Pinicial;
	public bool tachado;

	void Start()
    {
		switch (nivel)
		{
			case 1:
                Manager = GameObject.Find("ManagerLvl1");
				break;
			case 2:
				Manager = GameObject.Find("ManagerLvl2");
				break;
			case 3:
				Manager = GameObject.Find("ManagerLvl3");
				break;
        }
        tachado = false;
		Pinicial= transform.position;
    }

    void Update()
    {
    }

    /// <summary>
    /// Makes the tacha object's visibility match tachado, so call it after any change to tachado.
    /// </summary>
    public void checktachado()
	{
		if (tachado==false)
		{
			tacha.SetActive(false);
		}
		else
		{
			tacha.SetActive(true);
		}

	}

	public void tachar()
	{

		switch (nivel)
		{
			case 1:
				// The count goes up before the flag is checked, so taps made while striking is off
				// still count as actions.
				Manager.GetComponent<SND_RTA1_Manager1>().acciones = Manager.GetComponent<SND_RTA1_Manager1>().acciones + 1;
				if (Manager.GetComponent<SND_RTA1_Manager1>().tachar == true)
				{
					if (tachado == false)
					{
						tachado = true;
					}
					else
					{
						tachado = false;
					}
					checktachado();
				}
				break;
			case 2:
				Manager.GetComponent<SND_RTA1_Manager2>().acciones = Manager.GetComponent<SND_RTA1_Manager2>().acciones + 1;
				if (Manager.GetComponent<SND_RTA1_Manager2>().tachar == true)
				{
					if (tachado == false)
					{
						tachado = true;
					}
					else
					{
						tachado = false;
					}
					checktachado();
				}
				break;
			case 3:
				Manager.GetComponent<SND_RTA1_Manager3>().acciones = Manager.GetComponent<SND_RTA1_Manager3>().acciones + 1;
				if (Manager.GetComponent<SND_RTA1_Manager3>().tachar == true)
				{
					if (tachado == false)
					{
						tachado = true;
					}
					else
					{
						tachado = false;
					}

					checktachado();
				}
				break;
        }

	}
}
