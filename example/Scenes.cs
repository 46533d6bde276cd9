// The host's scenes: the objects Unity would read from each scene file, with their serialized fields.
using System;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects the way a loaded scene file would present them. Engine.Frame calls
/// the builder when a pending LoadScene comes due. The new components' Awake, Start and Update run
/// later in that same frame, after every serialized field below has been set.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Engine.scenes["Login"] = LoginScene;
        Engine.scenes["Home"] = HomeScene;
        // The second argument is typeLevel: 0 adds a Timer, 1 adds lives, and any other value,
        // such as the tutorial's 999, adds neither.
        Engine.scenes["Classico"] = () => GameScene("Classico", 0);
        Engine.scenes["Infinity"] = () => GameScene("Infinity", 1);
        Engine.scenes["Tutorial1"] = () => GameScene("Tutorial1", 999);
    }

    // como o Unity preenche um campo serializado ao carregar a cena
    public static T Set<T>(T target, string field, object value)
    {
        // Looks up the instance field, public or private, by name on the runtime type. A
        // misspelled name makes GetField return null and SetValue throw. Returning target lets
        // calls nest, as in Set(Set(display, ...), ...).
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
        return target;
    }

    /// <summary>
    /// A null parent leaves the object at the root, where the next scene change destroys it. An
    /// inactive object is skipped by Find, Show and the Awake/Start/Update calls until it is
    /// activated.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var g = new GameObject(name);
        g.transform.SetParent(parent?.transform);
        g.SetActive(active);
        return g;
    }

    static TextMeshProUGUI Text(string name, GameObject parent = null, string text = "")
    {
        var t = Obj(name, parent).AddComponent<TextMeshProUGUI>();
        t.text = text;
        return t;
    }

    static TMP_InputField Field(string name, GameObject parent) => Obj(name, parent).AddComponent<TMP_InputField>();

    /// <summary>
    /// The click command reaches onClick through this object's name. When fx is given, a
    /// ButtonController also receives the shared FXManager.
    /// </summary>
    static GameObject Button(string name, GameObject parent, Action onClick, FXManager fx = null)
    {
        var g = Obj(name, parent);
        g.AddComponent<Button>().onClick.AddListener(onClick);
        if (fx) Set(g.AddComponent<ButtonController>(), "fxsound", fx);
        return g;
    }

    // arte e sons em branco: só o nome
    static Sprite Art(string name) => new Sprite { name = name };
    static AudioClip Clip(string name) => new AudioClip { name = name };

    static void LoginScene()
    {
        var theme = Obj("AudioThemeManager").AddComponent<AudioThemeManager>();
        theme.themeBS = Clip("themeBS");
        theme.tutorialBS = Clip("tutorialBS");
        theme.phaseBS = Clip("phaseBS");
        theme.gameObject.AddComponent<AudioSource>().clip = theme.themeBS;

        var login = Obj("Login").AddComponent<Login>();
        Set(login, "messageText", Text("Message"));
        var loginPage = Obj("LoginPage");
        Set(login, "loginPage", loginPage);
        Set(login, "emailLoginInput", Field("EmailLogin", loginPage));
        Set(login, "passwordLoginInput", Field("PasswordLogin", loginPage));
        Button("LoginButton", loginPage, login.LoginUser);
        Button("GuestButton", loginPage, login.GenericLogin);
        Button("OpenRegisterButton", loginPage, login.OpenRegisterPage);
        // The register page starts inactive, so the type and click commands cannot find its inputs
        // or buttons until it is activated.
        var regiPage = Obj("RegisterPage", null, false);
        Set(login, "regiPage", regiPage);
        Set(login, "emailRegiInput", Field("EmailRegister", regiPage));
        Set(login, "usernameRegiInput", Field("UsernameRegister", regiPage));
        Set(login, "passwordRegiInput", Field("PasswordRegister", regiPage));
        Button("RegisterButton", regiPage, login.RegisterUser);
        Button("OpenLoginButton", regiPage, login.OpenLoginPage);
        var recoverPage = Obj("RecoverPage");
        Set(login, "recoverPage", recoverPage);
        Set(login, "emailRecoverInput", Field("EmailRecover", recoverPage));
        Button("RecoverButton", recoverPage, login.RecoverUser);

        var keyboard = Obj("Keyboard");
        // The keyboard starts 400 units below the origin, and its button calls ResetPosition on
        // the Keyboard component added here.
        keyboard.transform.position = new Vector3(0, -400, 0);
        Button("KeyboardButton", keyboard, keyboard.AddComponent<Keyboard>().ResetPosition);
    }

    static void HomeScene()
    {
        var decks = Obj("Decks").AddComponent<Decks>();
        decks.decks = new[] { "Classic", "Neon" }.Select(name =>
        {
            var deck = new Deck();
            // Each deck gets four sprites named after it, Classic1 to Classic4 and Neon1 to Neon4.
            deck.DeckInstantiation(name, Enumerable.Range(1, 4).Select(i => Art(name + i)).ToArray());
            return deck;
        }).ToArray();
        var player = Obj("PlayerManager").AddComponent<PlayerManager>();
        player.deckPlayer = decks.decks[0];
        for (int i = 0; i < 4; i++)
        {
            var card = Obj("Card" + i).AddComponent<Image>();
            var display = card.gameObject.AddComponent<DisplayCard>();
            // Each card's DisplayCard gets the player and its own Image, with numCard running 0 to
            // 3.
            Set(Set(display, "playerManager", player), "image", card).numCard = i;
        }
        Text("Coins").gameObject.AddComponent<CoinStore>();

        var fx = FX();
        Button("ClassicButton", null, () => Login.PFL.GoToScene("Classico"), fx);
        Button("InfinityButton", null, () => Login.PFL.GoToScene("Infinity"), fx);
        Button("TutorialButton", null, () => Login.PFL.GoToScene("Tutorial1"), fx);
        OpenLink link = null;
        // link is declared first so the lambda can capture it. It is assigned as soon as
        // AddComponent returns, before any click can call OpenChannel.
        link = Button("ChannelButton", null, () => link.OpenChannel(), fx).AddComponent<OpenLink>();
    }

    /// <summary>
    /// Builds one FXManager with five child AudioSources, each holding a clip of its own name. The
    /// point source also carries a ComboSound with the clips point1 to point3.
    /// </summary>
    static FXManager FX()
    {
        var fx = Obj("FXManager").AddComponent<FXManager>();
        AudioSource Source(string name)
        {
            var source = Obj(name, fx.gameObject).AddComponent<AudioSource>();
            source.clip = Clip(name);
            return source;
        }
        fx.FXpoint = Source("point");
        fx.FXendTime = Source("endTime");
        fx.FXclick = Source("click");
        fx.FXfail = Source("fail");
        fx.FXslide = Source("slide");
        Set(fx.FXpoint.gameObject.AddComponent<ComboSound>(), "clips", new[] { Clip("point1"), Clip("point2"), Clip("point3") });
        return fx;
    }

    /// <summary>
    /// Removing the template from the engine keeps it out of Find, Show and the frame calls. Its
    /// kinematic Rigidbody makes its DragDrop ignore input. Only the status field tells one box
    /// template from another.
    /// </summary>
    static Box Prefab(string name, Status.Type status)
    {
        var g = Obj(name);
        Engine.Prefab(g);
        g.AddComponent<Rigidbody>().isKinematic = true;
        g.AddComponent<DragDrop>();
        return Set(g.AddComponent<Box>(), "status", status);
    }

    static void GameScene(string scene, int typeLevel)
    {
        var system = Obj("GameSystem").AddComponent<GameSystem>();
        var fx = FX();
        var joker = Prefab("Joker", Status.Type.JokerDoubleTip);
        joker.gameObject.AddComponent<JokerDoubleTip>();
        // The order Up, Down, Left, Right, joker matches the values 0 to 4 of Status.Type.
        Set(system, "boxes", new[] { Prefab("BoxUp", Status.Type.Up), Prefab("BoxDown", Status.Type.Down), Prefab("BoxLeft", Status.Type.Left), Prefab("BoxRight", Status.Type.Right), joker });
        Set(system, "FXsound", fx);
        Set(system, "typeLevel", typeLevel);
        Set(system, "goal", 1000);

        var feedback = Obj("Feedback", null, false);
        // The feedback object starts hidden, holding its six sprites in this order and an Image
        // child to show them.
        Set(feedback.AddComponent<FeedbackManager>(), "feedbacks", new[] { "comboBroken", "threeFails", "combo3", "combo6", "combo9", "combo12" }.Select(Art).ToArray());
        Obj("FeedbackImage", feedback).AddComponent<Image>();
        Set(system, "feedback", feedback);
        Text("Goal").gameObject.AddComponent<Goal>();

        var resume = Obj("Resume", null, false);
        Set(system, "resume", resume);
        Text("BestScore", resume).gameObject.AddComponent<BestScore>();
        var ranking = Obj("Ranking", resume);
        Set(system, "content", ranking);
        // Builds twenty ranking rows, each with a position text from 1 to 20, empty name and score
        // texts, and an inactive icon.
        for (int i = 1; i <= 20; i++)
        {
            var row = Obj("Row" + i, ranking);
            row.AddComponent<IconLeader>();
            Text("Position", row, i.ToString());
            Text("Name", row);
            Obj("Icon", row, false).AddComponent<Image>().sprite = Art("icon");
            Text("Score", row);
        }
        // Only Infinity reads the Infinity leaderboard; Classico and Tutorial1 both ask for
        // Classic. AgainButton reloads whichever scene this builder made.
        Button("RankingButton", resume, () => system.GetLeaderboard(typeLevel == 1 ? "Infinity" : "Classic"), fx);
        Button("HomeButton", resume, () => system.StartScene("Home"), fx);
        Button("AgainButton", resume, () => system.StartScene(scene), fx);

        if (typeLevel == 0)
        {
            Set(system, "timer", Set(Text("Timer").gameObject.AddComponent<Timer>(), "fxsound", fx));
        }
        else if (typeLevel == 1)
        {
            // The heart is built as a template outside the scene. Life receives its Image together
            // with a LifeCanvas object.
            var heart = Obj("Heart");
            Engine.Prefab(heart);
            heart.AddComponent<Image>().sprite = Art("heart");
            Set(Set(Obj("Lives").AddComponent<Life>(), "life", heart.GetComponent<Image>()), "canvasLife", Obj("LifeCanvas"));
        }
    }
}
