/*
 * Drives the baby, mother and toy scripts on level 4 and reads back what they change. Baby builds
 * the named objects the controller finds, sets the baby number and celebration flag, then runs one
 * frame so its start-up code sees them; tests then send messages or advance the clock and check
 * sprites, positions, sounds, animator triggers and the loaded level. Positions are compared
 * either to three decimals or through Vector3 strings, which round to two.
 */
using UnityEngine;
using Xunit;

public class CharacterTests : Level
{
    public CharacterTests()
    {
        Application.LoadLevel(4);
    }

    BabyAnimationController Baby(int number, bool celebration = false)
    {
        // Sounds comes first so the clips exist before the controller's first frame, which the
        // expression test needs to hear the breath and giggle clips.
        Sounds();
        AppController.babyNumber = number;
        // Object names such as "ri8 eye" and "r8-hand" must match exactly, since the tests look
        // them up by name; the face sprite starts as "boy" so a swap to "face-for-girl" can be
        // seen.
        Make("face-for-boy").AddComponent<SpriteRenderer>().sprite = new Sprite { name = "boy" };
        Make("left eye").transform.position = new Vector2(0.3f, 0.5f);
        Make("ri8 eye").transform.position = new Vector2(-0.2f, 0.5f);
        Make("left-hand").AddComponent<SpriteRenderer>();
        Make("r8-hand").AddComponent<SpriteRenderer>();
        GameObject clap = Make("Clap");
        clap.AddComponent<AudioSource>();
        // Both clap halves start hidden, so the celebration test can see them switch on.
        Add<SpriteRenderer>("Clap L", clap).enabled = false;
        Add<SpriteRenderer>("Clap R", clap).enabled = false;
        BabyAnimationController baby = Add<BabyAnimationController>("Baby");
        baby.lipExpression = Make("lips");
        baby.lipExpression.AddComponent<SpriteRenderer>();
        // One sprite per expression, each named for it, so the expression test can check which one
        // is shown.
        baby.lips = new[] { new Sprite { name = "Normal" }, new Sprite { name = "Smile" }, new Sprite { name = "MouthOpen" }, new Sprite { name = "Crying" } };
        baby.isCelebrationScene = celebration;
        Engine.Frame();
        return baby;
    }

    static string Face { get { return GameObject.Find("face-for-boy").GetComponent<SpriteRenderer>().sprite.name; } }

    [Fact]
    public void GirlsGetTheGirlFaceAndTheButtonsLeaveTheLevel()
    {
        // Baby 3 goes home (level 1); baby 2 keeps the boy face; the message sent through
        // ProjectManager.babe loads level 3; baby 1 gets the girl face.
        Baby(3).SendMessage("GoToHome");
        Assert.Equal(1, Application.loadedLevel);
        Baby(2);
        Assert.Equal("boy", Face);
        ProjectManager.babe.SendMessage("GoToSelectionScene");
        Assert.Equal(3, Application.loadedLevel);
        Baby(1);
        Assert.Equal("face-for-girl", Face);
    }

    [Fact]
    public void ACelebratingBabyClapsInALoop()
    {
        Baby(2, true);
        GameObject clap = GameObject.Find("Clap");
        // Trace of one clap: at 0.55 s both hands are hidden, both clap halves shown and the clap
        // sound plays; at 0.85 s the left hand is back and the left half hidden; by 1.35 s the
        // right half shows again, so it repeats.
        Engine.Run(0.55f);
        Assert.False(GameObject.Find("left-hand").GetComponent<SpriteRenderer>().enabled || GameObject.Find("r8-hand").GetComponent<SpriteRenderer>().enabled);
        Assert.True(clap.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled && clap.transform.GetChild(1).GetComponent<SpriteRenderer>().enabled);
        Assert.True(clap.GetComponent<AudioSource>().isPlaying);
        Engine.Run(0.3f);
        Assert.True(GameObject.Find("left-hand").GetComponent<SpriteRenderer>().enabled && !clap.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled);
        Engine.Run(0.5f);
        Assert.True(clap.transform.GetChild(1).GetComponent<SpriteRenderer>().enabled);
    }

    [Fact]
    public void EachEyeLooksAwayAndComesBack()
    {
        BabyAnimationController baby = Baby(2);
        baby.SendMessage("Left_EyeBallMovement");
        baby.SendMessage("Right_EyeBallMovement");
        // After one second the left eye has moved from x 0.3 to 0.47 and the right from (-0.2,
        // 0.5) to (-0.43, 0.737); by 2.1 s both are back where they started.
        Engine.Run(1);
        Transform left = GameObject.Find("left eye").transform, right = GameObject.Find("ri8 eye").transform;
        Assert.Equal(0.47f, left.position.x, 3);
        Assert.Equal(-0.43f, right.position.x, 3);
        Assert.Equal(0.737f, right.position.y, 3);
        Engine.Run(1.1f);
        Assert.Equal(0.3f, left.position.x, 3);
        Assert.Equal(0.5f, left.position.y, 3);
        Assert.Equal(-0.2f, right.position.x, 3);
    }

    [Fact]
    public void ExpressionsShowWithTheirSoundsAndOnlyCryingStays()
    {
        BabyAnimationController baby = Baby(2);
        SpriteRenderer lips = baby.lipExpression.GetComponent<SpriteRenderer>();
        // Smile plays the giggle and stops the breath; 1.35 s later the lips are Normal and the
        // breath plays again, while Crying is still shown 2 s later with the cry sound.
        baby.ChangeExpression(LipAnim.Smile);
        Assert.Equal("Smile", lips.sprite.name);
        Assert.True(Playing(SoundName.babbyGiggle) && !Playing(SoundName.breath));
        Engine.Run(1.35f);
        Assert.Equal("Normal", lips.sprite.name);
        Assert.True(Playing(SoundName.breath));
        baby.ChangeExpression(LipAnim.Crying);
        Engine.Run(2);
        Assert.Equal("Crying", lips.sprite.name);
        Assert.True(Playing(SoundName.babyCry));
    }

    [Fact]
    public void OnlyTheChosenMotherShows()
    {
        // motherNumber 2 leaves only the second of three mothers active, so the number counts from
        // one.
        AppController.motherNumber = 2;
        mamaLoading mothers = Add<mamaLoading>("Mothers");
        mothers.mama = new[] { Make("Mama1"), Make("Mama2"), Make("Mama3") };
        Engine.Frame();
        Assert.Equal(new[] { false, true, false }, System.Array.ConvertAll(mothers.mama, m => m.activeSelf));
        mothers.SendMessage("GoToSelectionScene");
        Assert.Equal(3, Application.loadedLevel);
    }

    [Fact]
    public void ThePetIsCoveredButOnSceneFiveAndAnimationEventsSetTheState()
    {
        mamaAnimationScript[] mothers = new mamaAnimationScript[2];
        for (int i = 0; i < 2; i++)
        {
            mothers[i] = Add<mamaAnimationScript>("Mama");
            mothers[i].sceneNumber = 4 + i;
            // Each mother starts with the opposite of what the test expects, so the asserts show
            // that sceneNumber 4 switches to the cover and 5 to the naked pet.
            mothers[i].petCover = Make("Cover", mothers[i].gameObject, i == 1);
            mothers[i].petNaked = Make("Naked", mothers[i].gameObject, i == 0);
        }
        Engine.Frame();
        Assert.True(mothers[0].petCover.activeSelf && !mothers[0].petNaked.activeSelf);
        Assert.True(mothers[1].petNaked.activeSelf && !mothers[1].petCover.activeSelf);
        // Pairs of message name and expected state; AnimState is static, so each message
        // overwrites it whichever mother receives it.
        string[] events = { "setAnimNormal", "N", "setSad", "S", "setDrink", "D", "SetTumbsUp", "TU", "setRightHandOnBelly", "RHB",
            "setRightHandWave", "RHW", "setEat", "E", "Eyes_Lips", "SL", "LeftHand1", "LH1", "LeftHand2", "LH2", "UltraSound", "UL" };
        for (int i = 0; i < events.Length; i += 2)
        {
            mothers[0].SendMessage(events[i]);
            Assert.Equal(events[i + 1], mamaAnimationScript.AnimState);
        }
    }

    [Fact]
    public void ATapSoundsTheToyAndStartsItOnceUntilItsAnimationEnds()
    {
        GameObject toy = Make("Toy");
        Tappable(toy, 1, 1);
        AudioSource sound = toy.AddComponent<AudioSource>();
        Animator animator = toy.AddComponent<Animator>();
        toy.AddComponent<toyScript>();
        Engine.Frame();
        // The tap lands on the toy's collider, placed at (1, 1); the sound restarts on every tap,
        // but the start trigger is set only once until AnimEnd, after which a third tap adds a
        // second trigger.
        Tap(1, 1);
        Assert.True(sound.isPlaying);
        sound.Stop();
        Tap(1, 1);
        Assert.True(sound.isPlaying);
        Assert.Single(animator.triggers, "start");
        toy.SendMessage("AnimEnd");
        Tap(1, 1);
        Assert.Equal(2, animator.triggers.Count);
    }

    [Fact]
    public void ToyMovementsEndAtTheirPlacesAndAngles()
    {
        string[] movements = { "TeddyMovement", "BallMovement", "DuckMovement", "HorseMovement" };
        GameObject[] toys = new GameObject[4];
        // Each toy's object is named after the movement message it is later sent.
        for (int i = 0; i < 4; i++) toys[i] = Add<toyScript>(movements[i]).gameObject;
        Engine.Frame();
        toys[3].transform.eulerAngles = new Vector3(0, 0, 5);
        for (int i = 0; i < 4; i++) toys[i].SendMessage(movements[i]);
        // The horse starts at 5 degrees, is at 20 after 0.92 s and back at 0 by the end; teddy and
        // ball are checked at 2.12 s, the duck at 8.12 s, each to two decimals through Vector3
        // strings.
        Engine.Run(0.92f);
        Assert.Equal(20, toys[3].transform.eulerAngles.z, 3);
        Engine.Run(1.2f);
        Assert.Equal(new Vector3(-2.61f, -2.64f).ToString(), toys[0].transform.position.ToString());
        Assert.Equal(new Vector3(2.68f, -2.64f).ToString(), toys[1].transform.position.ToString());
        Engine.Run(6);
        Assert.Equal(new Vector3(-1.13f, -1.16f).ToString(), toys[2].transform.position.ToString());
        Assert.Equal(0, toys[3].transform.eulerAngles.z, 3);
    }
}
