/*
 * ExampleWheelController turns held Up or Down arrows into spin about the Rigidbody's x axis and
 * mirrors that spin, clamped, into _MotionAmount on motionVectorRenderer's material.
 * MaterialFactory builds DontSave materials from shaders looked up by name, caches them and
 * destroys them on Dispose.
 */
using System;
using UnityEngine;
using UnityEngine.PostProcessing;
using Xunit;

public class WheelMaterialTests : Sahne
{
    static readonly int motion = Shader.PropertyToID("_MotionAmount");

    [Fact]
    public void Up_spins_wheel_and_motion_amount_follows_clamped()
    {
        var tekerlek = new GameObject("wheel");
        var govde = tekerlek.AddComponent<Rigidbody>();
        var teker = tekerlek.AddComponent<ExampleWheelController>();
        teker.acceleration = 50;
        teker.motionVectorRenderer = new GameObject("mv").AddComponent<MeshRenderer>();
        // Held keys are shared static input state, so finally clears them even when an assertion
        // fails.
        try
        {
            Input.heldKeys.Add(KeyCode.UpArrow);
            Scene.Frame(0.02f);
            // Acceleration 50 over one 0.02 s frame gives -1 on x with Up held, and the motion
            // amount reads 0.01; after 3 s, -100 gives 0.25, its cap.
            Assert.Equal(-1f, govde.angularVelocity.x, 3);
            Assert.Equal(0.01f, teker.motionVectorRenderer.material.GetFloat(motion), 3);
            Scene.Run(3);
            Assert.Equal(-100f, govde.angularVelocity.x, 3);
            Assert.Equal(0.25f, teker.motionVectorRenderer.material.GetFloat(motion));
            Input.heldKeys.Clear();
            Input.heldKeys.Add(KeyCode.DownArrow);
            Scene.Run(4);
            Assert.Equal(-0.25f, teker.motionVectorRenderer.material.GetFloat(motion));
            // Without a renderer the wheel still spins: Down held has reached +100.
            teker.motionVectorRenderer = null;
            Scene.Frame(0.02f);
            Assert.Equal(100f, govde.angularVelocity.x, 3);
        }
        finally { Input.heldKeys.Clear(); }
    }

    [Fact]
    public void Factory_caches_names_throws_and_disposes()
    {
        // The shader must exist before Get can find it by name; an unknown name throws
        // ArgumentException.
        new Shader("Hidden/Post FX/Bloom");
        var fabrika = new MaterialFactory();
        var bloom = fabrika.Get("Hidden/Post FX/Bloom");
        Assert.Equal("PostFX - Bloom", bloom.name);
        Assert.Equal(HideFlags.DontSave, bloom.hideFlags);
        Assert.Same(bloom, fabrika.Get("Hidden/Post FX/Bloom"));
        Assert.Throws<ArgumentException>(() => fabrika.Get("Hidden/Yok"));
        // After Dispose the cached material is destroyed, so Unity's bool check is false and the
        // next Get builds a new one.
        fabrika.Dispose();
        Assert.False(bloom);
        Assert.NotSame(bloom, fabrika.Get("Hidden/Post FX/Bloom"));
    }
}
