/*
 * Checks the lever cycle: DurumDegistirFN sets durum and the animator's "durum" bool and fires
 * olay once, then after beklemesure (1 s) durum falls back while donma stays true for about 0.4 s
 * more.
 */
using UnityEngine;
using Xunit;

public class SalterTests : Sahne
{
    [Fact]
    public void Pressed_lever_flips_invokes_olay_and_flips_back_after_beklemesure()
    {
        var salter = Yeni<Salter>();
        salter.animator = salter.gameObject.AddComponent<Animator>();
        salter.beklemesure = 1;
        salter.olay = new UnityEngine.Events.UnityEvent();
        int olay = 0;
        salter.olay.AddListener(() => olay++);
        // One 0.02 s frame runs before the press so the lever's start-up work has already
        // happened.
        Scene.Frame(0.02f);

        salter.DurumDegistirFN();
        Assert.True(salter.durum);
        Assert.True(salter.animator.GetBool("durum"));
        Assert.Equal(1, olay);

        Scene.Run(1.1f);
        Assert.False(salter.durum);
        Assert.True(salter.donma);
        Scene.Run(0.4f);
        Assert.False(salter.donma);
    }
}
