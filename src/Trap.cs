/*
 * Runs olay13 only when the symbols are at positions 2 and 3 and both Olaylar flags are set. In
 * every other case it plays the trap animation.
 */
using UnityEngine;
using UnityEngine.Events;

public class Trap : MonoBehaviour
{
    public Animation anim;
    public Olaylar olaylar;
    public TasSimge simge1;
    public TasSimge simge2;
    public bool durum;
    public bool durum2;
    public void tetikle()
    {

        durum = (simge1.sayi == 2) && (simge2.sayi == 3);
        durum2 = olaylar.tas1_olay12 && olaylar.tas2_olay12;

        if(durum && durum2)
        {
            olaylar.olay13();
        }
        else
        {
            anim.Play();
        }
    }
}
