using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CombatTests : EngineTest
{
    [Fact]
    public void BulletGoesBackToItsMagazineOnTerrainOnly()
    {
        GameObject magazine = Make("Magazine");
        magazine.transform.position = new Vector3(5, 0, 0);
        Bullet bullet = Make<Bullet>("Bullet");
        bullet.magazine = magazine;
        bullet.gameObject.AddComponent<Rigidbody>();
        foreach (string tag in new[] { "Wall", "Terrain", "DestructableTerrain" })
        {
            bullet.transform.parent = null;
            bullet.gameObject.SetActive(true);
            bullet.transform.position = new Vector3(1, 2, 3);
            bullet.GetComponent<Rigidbody>().velocity = Vector3.forward;
            bullet.gameObject.SendMessage("OnTriggerEnter", Make<Collider>("Hit", null, tag));
            Engine.Tick(0.02f);
            bool back = tag != "Wall";
            Assert.Equal(!back, bullet.gameObject.activeSelf);
            Assert.Equal(back, bullet.transform.parent == magazine.transform);
            Assert.Equal(back ? Vector3.zero : Vector3.forward, bullet.GetComponent<Rigidbody>().velocity);
            Assert.Equal(back ? new Vector3(5, 0, 0) : new Vector3(1, 2, 3), bullet.transform.position);
        }

        bullet.transform.parent = null;
        bullet.gameObject.SetActive(true);
        bullet.StartCoroutine(bullet.Reset(0.5f));
        Run(0.4f);
        Assert.True(bullet.gameObject.activeSelf);
        Run(0.2f);
        Assert.False(bullet.gameObject.activeSelf);
    }

    [Fact]
    public void CollectedParticlesFlyToThePlayerAndStopTheSystem()
    {
        GameObject player = Make("Player", null, "Player");
        player.transform.position = new Vector3(3, 0, 0);
        CollectParticles collector = Make<CollectParticles>("Sink");
        collector.collectParticles = collector.gameObject.AddComponent<ParticleSystem>();
        ParticleSystem.Particle[] particles = new ParticleSystem.Particle[1];
        int collected = 0;
        CollectParticles.CollectCharge count = () => collected++;
        CollectParticles.collect += count;
        collector.collectParticles.Play();
        collector.transform.position = new Vector3(2.95f, 0, 0);
        collector.collectParticles.Emit(1);
        collector.transform.position = Vector3.zero;
        collector.collectParticles.Emit(1);

        Run(1.1f);
        collector.collectParticles.GetParticles(particles);
        Assert.InRange(particles[0].position.x, 0.01f, 2.9f);
        Run(1f);
        CollectParticles.collect -= count;
        Assert.Equal(2, collected);
        Assert.Equal(0, collector.collectParticles.GetParticles(particles));
        Assert.False(collector.collectParticles.isPlaying);
        Assert.Null(collector.targetObject);
    }

    [Fact]
    public void ParticleFollowRetargetsTheParticles()
    {
        Make("Player", null, "Player").transform.position = new Vector3(3, 0, 0);
        GameObject other = Make("Other");
        other.transform.position = new Vector3(0, 0, -2);
        CollectParticles collector = Make<CollectParticles>("Sink");
        collector.collectParticles = collector.gameObject.AddComponent<ParticleSystem>();
        collector.collectParticles.Play();
        collector.collectParticles.Emit(1);
        collector.particleFollow(other);
        ParticleSystem.Particle[] particles = new ParticleSystem.Particle[1];
        Run(1.2f);
        collector.collectParticles.GetParticles(particles);
        Assert.Equal(0, particles[0].position.x);
        Assert.True(particles[0].position.z < 0);
    }

    [Fact]
    public void ManualTargetParticlesFlyToTheirTargetAtSpeed()
    {
        GameObject target = Make("Target");
        target.transform.position = new Vector3(0, 2, 0);
        GameObject sink = Make("Sink");
        sink.SetActive(false);
        ParticleSystem system = sink.AddComponent<ParticleSystem>();
        CollectParticlesManualTarget collector = sink.AddComponent<CollectParticlesManualTarget>();
        collector.targetObject = target;
        collector.speed = 1;
        sink.SetActive(true);
        system.Play();
        sink.transform.position = new Vector3(0, 1.5f, 0);
        system.Emit(1);
        sink.transform.position = Vector3.zero;
        system.Emit(1);
        ParticleSystem.Particle[] particles = new ParticleSystem.Particle[2];

        Run(2f);
        Assert.Equal(1, system.GetParticles(particles));
        Assert.Equal(1f, particles[0].position.y, 1);
        Run(1.2f);
        Assert.Equal(0, system.GetParticles(particles));
        Assert.False(system.isPlaying);
    }

    [Fact]
    public void PlayerHitsBuildTheComboUntilItIsLost()
    {
        GameObject secondwind = Make("Secondwind", Make("IngameUI", null, "IngameUI").transform);
        TextMeshProUGUI text = Make<TextMeshProUGUI>("ComboText", secondwind.transform);
        Image ui = Make<Image>("ComboUI", secondwind.transform);
        Player player = Make<Player>("Player", null, "Player");
        GameObject comboObject = Make("Combo");
        comboObject.SetActive(false);
        for (int i = 0; i < 6; i++)
        {
            Make("Child" + i, comboObject.transform);
        }
        comboObject.transform.GetChild(5).gameObject.AddComponent<ParticleSystem>();
        ComboScript combo = comboObject.AddComponent<ComboScript>();
        combo.specialCombothreshold = 3;
        List<string> effects = new List<string>();
        ComboScript.comboEffect effect = new ComboScript.comboEffect { comboAmount = 2, enableEffect = new UnityEngine.Events.UnityEvent(), disableEffect = new UnityEngine.Events.UnityEvent() };
        effect.enableEffect.AddListener(() => effects.Add("on"));
        effect.disableEffect.AddListener(() => effects.Add("off"));
        combo.comboEffects.Add(effect);
        comboObject.SetActive(true);
        int specials = 0;
        ComboScript.SpecialCounter special = () => specials++;
        ComboScript.SpecialCount += special;
        Engine.Tick(0.02f);
        Vector3 scale = text.rectTransform.localScale;

        player.dashing = true;
        for (int hits = 1; hits <= 3; hits++)
        {
            player.gameObject.SendMessage("OnTriggerEnter", Make<StateController>("Enemy").gameObject.AddComponent<Collider>());
            Assert.Equal(hits, combo.comboCounter);
            Assert.Equal(hits.ToString(), text.text);
            Assert.Equal(hits, AkSoundEngine.rtpcValues["Combo_Meter"]);
            Assert.Equal(scale.x * 1.15f, text.rectTransform.localScale.x, 4);
            Run(1f);
            Assert.Equal(scale, text.rectTransform.localScale);
            Assert.Equal(0.8f, ui.material.GetFloat("_Fillpercentage"), 1);
            Assert.True(ui.gameObject.activeSelf && text.gameObject.activeSelf);
        }
        ComboScript.SpecialCount -= special;
        Assert.Equal(1, specials);
        Assert.Equal(0, combo.specialCounter);
        Assert.Equal(new[] { "on" }, effects);

        player.TakeDamage(player.gameObject);
        Assert.Equal(0, combo.comboCounter);
        Assert.Equal(new[] { "on", "off" }, effects);
        Assert.False(ui.gameObject.activeSelf);

        player.gameObject.SendMessage("OnTriggerEnter", Make<StateController>("Enemy").gameObject.AddComponent<Collider>());
        Run(4.9f);
        Assert.Equal(1, combo.comboCounter);
        Run(0.2f);
        Assert.Equal(0, combo.comboCounter);
        Assert.False(text.gameObject.activeSelf);
    }

    [Fact]
    public void DangerZoneHurtsAPlayerWhoStaysUntilItStrikes()
    {
        Player player = Make<Player>("Player", null, "Player");
        Collider playerCollider = player.gameObject.AddComponent<Collider>();
        GameObject zone = Make("Zone");
        zone.SetActive(false);
        zone.AddComponent<DangerZone>().delay = 1;
        zone.SetActive(true);
        List<string> hurt = new List<string>();
        System.Action secondWind = () => hurt.Add("second wind");
        System.Action<GameObject> death = killer => hurt.Add("killed by " + killer.name);
        Player.swCount += secondWind;
        Player.deathScene += death;

        Run(0.5f);
        zone.SendMessage("OnTriggerStay", playerCollider);
        Run(1.5f);
        zone.SendMessage("OnTriggerStay", playerCollider);
        Run(0.5f);
        zone.SendMessage("OnTriggerExit", playerCollider);
        Run(1f);
        zone.SendMessage("OnTriggerStay", playerCollider);
        player.dashing = true;
        Run(1.1f);
        player.dashing = false;
        Assert.Empty(hurt);
        zone.SendMessage("OnTriggerStay", playerCollider);
        Run(0.9f);
        Assert.Empty(hurt);
        Run(0.2f);
        zone.SendMessage("OnTriggerStay", playerCollider);
        Run(1.1f);
        Player.swCount -= secondWind;
        Player.deathScene -= death;
        Assert.Equal(new[] { "second wind", "killed by Zone" }, hurt);
    }

    [Fact]
    public void EventFiresOnceTheLastEnemyIsDead()
    {
        EventManager manager = Make<EventManager>("Events");
        int fired = 0;
        manager.allEnemiesDead.AddListener(() => fired++);
        basicEnemy first = Make<basicEnemy>("First");
        basicEnemy second = Make<basicEnemy>("Second");
        first.eventManager = second.eventManager = manager;

        first.gameObject.SendMessage("Die");
        Assert.True(first.dead);
        Assert.Equal(0, fired);
        second.gameObject.SendMessage("Die");
        Assert.Equal(1, fired);
    }
}
