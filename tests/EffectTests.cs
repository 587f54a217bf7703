/*
 * Checks the timed effect scripts on level 4 by stepping frames and timing how long a condition
 * takes to hold. Until polls one frame at a time and returns the seconds passed, stopping at ten,
 * so the asserted ranges leave room for the frame step. Objects are built, then one frame runs
 * their start-up code before timing begins.
 */
using System;
using UnityEngine;
using Xunit;

public class EffectTests : Level
{
    public EffectTests()
    {
        Application.LoadLevel(4);
    }

    /// <summary>Seconds of frames until the condition holds, at most ten.</summary>
    static float Until(Func<bool> condition)
    {
        // The condition is tested before each frame, so one that already holds gives 0; one that
        // never holds gives at least 10, which lies outside every range asserted here.
        float start = Time.time;
        while (!condition() && Time.time - start < 10) Engine.Frame();
        return Time.time - start;
    }

    [Fact]
    public void EyesBlinkOnASpriteOrAnImage()
    {
        SpriteRenderer sprite = Add<SpriteRenderer>("Eye");
        sprite.gameObject.AddComponent<Eye_Blinking>();
        UnityEngine.UI.Image image = Add<UnityEngine.UI.Image>("UIEye");
        image.gameObject.AddComponent<Eye_Blinking>();
        Engine.Frame();
        // Sprite and UI image go dark together within 0.35 to 0.65 s, light up again within 0.95
        // to 2.05 s, then go dark again.
        Assert.InRange(Until(() => !sprite.enabled && !image.enabled), 0.35f, 0.65f);
        Assert.InRange(Until(() => sprite.enabled), 0.95f, 2.05f);
        Assert.InRange(Until(() => !sprite.enabled), 0.35f, 0.65f);
    }

    [Fact]
    public void TheScaleFlickersInItsRange()
    {
        FluctuateScale flicker = Add<FluctuateScale>("Flicker");
        flicker.transform.localScale = new Vector3(2, 1, 3);
        flicker.minScale = 0.5f;
        flicker.maxScale = 0.8f;
        Engine.Frame();
        float first = flicker.transform.localScale.y;
        Assert.InRange(first, 0.5f, 0.8f);
        Engine.Run(0.3f);
        Assert.NotEqual(first, flicker.transform.localScale.y);
        Assert.InRange(flicker.transform.localScale.y, 0.5f, 0.8f);
        // Only y flickers: x and z keep 2 and 3, checked by zeroing y and comparing the
        // two-decimal string.
        Assert.Equal("(2.00, 0.00, 3.00)", new Vector3(flicker.transform.localScale.x, 0, flicker.transform.localScale.z).ToString());
    }

    [Fact]
    public void TheSpriteTogglesAndSoundsOnEachReturn()
    {
        Toggle_Sprite toggle = Add<Toggle_Sprite>("Toggle");
        SpriteRenderer sprite = toggle.gameObject.AddComponent<SpriteRenderer>();
        AudioSource sound = toggle.gameObject.AddComponent<AudioSource>();
        toggle.spritesToToggle = new[] { new Sprite { name = "rest" }, new Sprite { name = "other" } };
        toggle.onOffRandomly = true;
        toggle.minRange = 2;
        toggle.maxRange = 3;
        Engine.Frame();
        // The wait is drawn once in [2, 3]; after it the sprite becomes "other" in silence, and
        // one more wait later it is back to "rest" with the sound, each within 0.05 s of the drawn
        // time.
        Assert.InRange(toggle.onOffAfterTime, 2, 3);
        Assert.InRange(Until(() => sprite.sprite != null), toggle.onOffAfterTime - 0.05f, toggle.onOffAfterTime + 0.05f);
        Assert.Equal("other", sprite.sprite.name);
        Assert.False(sound.isPlaying);
        Assert.InRange(Until(() => sprite.sprite.name == "rest"), toggle.onOffAfterTime - 0.05f, toggle.onOffAfterTime + 0.05f);
        Assert.True(sound.isPlaying);
    }

    [Fact]
    public void DropsSwitchOnEnableThenEveryLastTime()
    {
        DropSpawner drops = Add<DropSpawner>("Drops");
        ParticleSystem particles = drops.gameObject.AddComponent<ParticleSystem>();
        particles.enableEmission = false;
        drops.firstTime = 1;
        drops.lastTime = 2;
        Engine.Frame();
        // Trace with firstTime 1 and lastTime 2: emission is on at enable, still on at 0.95 s, off
        // at 1.05 s and on again by 3.05 s.
        Assert.True(particles.enableEmission);
        Engine.Run(0.95f);
        Assert.True(particles.enableEmission);
        Engine.Run(0.1f);
        Assert.False(particles.enableEmission);
        Engine.Run(2);
        Assert.True(particles.enableEmission);
    }

    [Fact]
    public void PowderIsCopiedEveryTwoSecondsWhileEnabled()
    {
        GameObject powder = Make("Powder");
        // Receiver on the template makes each copy's Awake count; the counter is zeroed after
        // setup so creations during setup are not counted.
        powder.AddComponent<Receiver>();
        spawnerPowder spawner = Add<spawnerPowder>("Spawner");
        spawner.transform.position = new Vector2(1, 2);
        spawner.ObjectToShow = powder;
        spawner.SpawnTimeDelay = 1;
        Engine.Frame();
        Receiver.awakened = 0;
        Engine.Run(0.95f);
        // The first copy appears between 0.95 and 1.05 s at the spawner's position, the second two
        // seconds later, and none while the spawner is inactive.
        Assert.Equal(0, Receiver.awakened);
        Engine.Run(0.1f);
        Assert.Equal(1, Receiver.awakened);
        Assert.Equal("(1.00, 2.00, 0.00)", GameObject.Find("Powder(Clone)").transform.position.ToString());
        Engine.Run(2);
        Assert.Equal(2, Receiver.awakened);
        spawner.gameObject.SetActive(false);
        Engine.Run(4);
        Assert.Equal(2, Receiver.awakened);
    }

    [Fact]
    public void TheShampooEndIsFlaggedUntilEnabledAgain()
    {
        ShampoAnimEnd shampoo = Add<ShampoAnimEnd>("Shampoo");
        SpriteRenderer sprite = shampoo.gameObject.AddComponent<SpriteRenderer>();
        Engine.Frame();
        // The sprite is hidden on start; AnimEnd sets a static flag that disabling and re-enabling
        // the object clears.
        Assert.False(sprite.enabled);
        shampoo.SendMessage("AnimEnd");
        Assert.True(ShampoAnimEnd.isAnimEnd);
        shampoo.gameObject.SetActive(false);
        shampoo.gameObject.SetActive(true);
        Assert.False(ShampoAnimEnd.isAnimEnd);
    }

    [Fact]
    public void TheParticleManagerPlaysEveryAssignedParticle()
    {
        Particle.ParticleManager manager = Add<Particle.ParticleManager>("Particles");
        ParticleSystem[] systems = { Add<ParticleSystem>("Stars"), Add<ParticleSystem>("Bubbles") };
        foreach (ParticleSystem system in systems) manager.particleItem.Add(new Particle.ParticleItem { particleObject = system });
        Engine.Frame();
        // Play starts each particle system listed in particleItem.
        manager.Play();
        Assert.True(systems[0].isPlaying && systems[1].isPlaying);
    }
}
