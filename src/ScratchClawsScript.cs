/*
 * Runs the scratch attack. While isScratch is on, Update shows the attack and force icons and
 * mirrors the stored energy, out of 20, on a slider; Attack spends spendingEnergy per hit and
 * counts it. When hitCounter reaches youWon the force grows, is saved and shown with ForceImage
 * for 2 s, and delayed Invoke calls switch off the temporary images and forPaws.
 */
using UnityEngine;

public class ScratchClawsScript : MonoBehaviour
{
    public bool isScratch;
    public int hitCounter;
    public int youWon;
    public float spendingEnergy;
    private float scratchForce;
    private float scratchEnergy;
    public GameObject AttackButton;
    public GameObject EnergyIcon;
    public UILabel EnergySartValue;
    public UILabel EnergyCurrentValue;
    public bool forPaws;
    public GameObject RestEnergy;
    public GameObject ForceImage;
    public GameObject ForceIcon;
    public UILabel ForceCurrentValue;

    void Start()
    {
        scratchForce = PlayerPrefsHelper.GetFloat("force", 5f);
        // The label shows force times ten, so the default 5 reads 50.
        ForceCurrentValue.text = string.Empty + (int)(scratchForce*10);
    }

    void Update()
    {
        if(isScratch)
        {
            ForceIcon.SetActive(true);
            AttackButton.SetActive(true);
            // Energy is re-read from storage every frame; a negative value shows as an empty
            // slider, and 10 of 20 fills half.
            scratchEnergy = PlayerPrefsHelper.GetFloat("energy", 20f);
            if(scratchEnergy<0)
            {
                EnergyIcon.GetComponent<UISlider>().value = 0;
            }
            else
            {
                EnergyIcon.GetComponent<UISlider>().value=scratchEnergy/20;
            }
        }
        else
        {
            AttackButton.SetActive(false);
            ForceIcon.SetActive(false);
        }
        // Leaving scratch mode drops any partial hit count.
        if(hitCounter>0 && !isScratch)
        {
            hitCounter = 0;
        }
        if(hitCounter==youWon)
        {
            // Force grows by its reciprocal: 5 becomes 5.2, and the label shows (int)52 +
            // (int)1.92 = 53.
            scratchForce=scratchForce + 1 / scratchForce;
            PlayerPrefsHelper.SetFloat("force", scratchForce);
            int forceWon = (int)(10 * scratchForce) + (int)(10 / scratchForce);
            ForceCurrentValue.text = string.Empty + forceWon;
            hitCounter = 0;
            ForceImage.SetActive(true);
            Invoke("ForceImageOff", 2);
        }
        if(forPaws)
        {
            Invoke("PawsOff", 3);
        }
    }

    public void Attack()
    {
        if (NGameMenu.Instance.State == NGameMenu.NGameMenuState.Normal)
        {
            if (isScratch)
            {
                // The label shows energy before this hit's cost is taken off.
                if (scratchEnergy < 0)
                {
                    EnergyCurrentValue.text = "0";
                }
                else
                {
                    int energyValue = (int)scratchEnergy;
                    EnergyCurrentValue.text = energyValue.ToString();
                }
                Debug.Log("Attack");
                // A hit needs the full cost; with 20 energy and cost 5, four hits succeed and the
                // fifth shows RestEnergy for 1 s.
                if (scratchEnergy>=spendingEnergy)
                {
                    scratchEnergy = scratchEnergy - spendingEnergy;
                    hitCounter++;
                    forPaws = true;
                    PlayerPrefsHelper.SetFloat("energy", scratchEnergy);
                }
                else
                {
                    RestEnergy.SetActive(true);
                    Invoke("RestEnergyOff", 1);
                }
            }
        }
    }

    public void PawsOff()
    {
        forPaws = false;
    }

    void RestEnergyOff()
    {
        RestEnergy.SetActive(false);
    }

    void ForceImageOff()
    {
        ForceImage.SetActive(false);
    }
}
