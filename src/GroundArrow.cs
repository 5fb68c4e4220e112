/*
 * Shows four objects one by one in a repeating loop: each step activates one object and uses
 * Invoke to schedule the next step 0.5 seconds later, and after the fourth, all four are hidden
 * and the sequence restarts.
 */
using UnityEngine;

public class GroundArrow : MonoBehaviour
{
    public GameObject man1;
    public GameObject man2;
    public GameObject man3;
    public GameObject man4;
    // Start is called before the first frame update
    void Start()
    {
        changeman1();

    }

    // Update is called once per frame
    void Update()
    {

    }
    void changemanOff()
    {
        man1.gameObject.SetActive(false);
        man2.gameObject.SetActive(false);
        man4.gameObject.SetActive(false);
        man3.gameObject.SetActive(false);
        // Invoke finds methods by name, so renaming any step breaks the chain.
        Invoke("changeman1",0.5f);
    }
    void changeman1()
    {
        man1.gameObject.SetActive(true);
        Invoke("changeman2",0.5f);

    }
    void changeman2()
    {
        man2.gameObject.SetActive(true);
        Invoke("changeman3",0.5f);

    }
    void changeman3()
    {
        man3.gameObject.SetActive(true);
        Invoke("changeman4",0.5f);

    }
    void changeman4()
    {
        man4.gameObject.SetActive(true);
        Invoke("changemanOff",0.5f);

    }

}
