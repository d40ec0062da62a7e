/*
 * Builds and lays out a row of 21 level frames hung on hinge joints, and opens the ones the player
 * has reached. generateRamka creates the frames, wires them to the shared rigidbody and scroll
 * view, then calls modifyRamka to set their final positions and joint settings. Start and
 * GetActualOpenedLvl then read the frames back from ramki.
 */
using UnityEngine;
using System;

public class GenerateRamki : MonoBehaviour {

	public GameObject ramkaPrefab;
    public Rigidbody2D rb;
    public UIScrollView scrollView;
    public float sdvig;
    public float interval;
    public GameObject[] ramki=new GameObject[21];
    public int[] prices=new int[21];

    public void Start()
    {
        // The key joins the saved player name with a suffix; with nothing saved the level is 0, so
        // frame 0 is still opened.
        int opendLevel = PlayerPrefsHelper.GetInt(PlayerPrefsHelper.GetString("Name", string.Empty) + "_opened_level", 0);
        for (int i = 0; i <= opendLevel; i++)
        {
            ramki[i].GetComponent<Ramka>().Open();
        }
    }


	[ContextMenu("CreateCubes")]
	public void generateRamka()
	{
        int n = 20;
        for (int i = 0; i <= n; i++)
        {
            GameObject ramka = Instantiate(ramkaPrefab, gameObject.transform.position, Quaternion.identity);
            // This position is replaced by modifyRamka, which runs at the end of this method.
            ramka.transform.position = new Vector3(i + interval, gameObject.transform.position.y, 0);
            ramka.name = string.Format("Ramka{0}lvl", i);
            ramka.transform.parent = rb.transform;
            ramka.transform.localScale = Vector3.one;
            ramka.GetComponent<HingeJoint2D>().connectedBody = rb;
            ramka.GetComponent<Ramka>().SetLoc(i);
            ramka.GetComponent<Ramka>().col.gameObject.GetComponent<UIDragScrollView>().scrollView = scrollView;
            ramka.GetComponent<UIDragScrollView>().scrollView = scrollView;
            ramka.GetComponent<Ramka>().price = prices[i];
            ramki[i]=ramka;
        }
        modifyRamka();
	}

   [ContextMenu("ModifyRamka")]
    public void modifyRamka()
    {
        int n = 20;
        for (int i = 0; i <= n; i++)
        {
            float jitter = UnityEngine.Random.Range(-0.2f, 0.1f);
            // With interval 2 and sdvig 10, frame 0 sits at x -10 and frame 20 at x 30; the y
            // jitter lies between -0.2 and 0.1 around this object's height.
            ramki[i].transform.position = new Vector3(interval * i - sdvig, gameObject.transform.position.y + jitter, 0);
            ramki[i].GetComponent<Rigidbody2D>().angularDrag = UnityEngine.Random.Range(60.0f, 100.0f);
            JointAngleLimits2D limits;
            limits = new JointAngleLimits2D();
            limits.max = 45;
            limits.min = -45;
            ramki[i].GetComponent<HingeJoint2D>().limits = limits;
        }
    }

    public GameObject GetActualOpenedLvl()
    {
        // Returns the open frame with the highest index; if none is open, frame 0.
        int lastOpen = 0;
        for (int i = 0; i < ramki.Length; i++)
        {
            if (ramki[i].GetComponent<Ramka>().isOpen)
            {
                lastOpen = i;
            }
        }
        return ramki[lastOpen];
    }
}
