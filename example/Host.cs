// The host: it does the engine's part for the game's scripts. It builds the kept managers object
// and the three scenes, turns a click on a named object into the call that the object's button or
// collider makes in the game, runs frames, and prints what the objects show.
using System;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    /// <summary>Starts the program: a fresh world, the managers, the scenes, the main menu.</summary>
    public static void Start()
    {
        World.Reset();
        World.AddScene(nameof(GameManager.GameState.MainMenuScene), Scenes.MainMenu);
        World.AddScene(nameof(GameManager.GameState.SelectionLevel), Scenes.SelectionLevel);
        World.AddScene(nameof(GameManager.GameState.GamePlayScene), Scenes.GamePlay);
        World.Build(Scenes.Managers);
        UnityEngine.SceneManagement.SceneManager.LoadScene(nameof(GameManager.GameState.MainMenuScene));
        World.Frame(World.FrameTime);
    }

    /// <summary>The nth active object of that name, in creation order, or null.</summary>
    public static GameObject Find(string name, int nth = 1) =>
        World.Objects.Where(o => o.activeInHierarchy && o.name == name).Skip(nth - 1).FirstOrDefault();

    /// <summary>Clicks the object, then runs one frame. Says so when nothing took the click.</summary>
    public static string Click(string name, int nth = 1)
    {
        GameObject target = Find(name, nth);
        bool takes = target != null && target.GetComponent<BoxCollider2D>()?.enabled != false && target.GetComponent<Button>()?.enabled != false;
        string said = null;
        if (!takes)
        {
            said = "nothing took the click on " + name;
        }
        else if (name == "PLAY")
        {
            MenuManager.Instance.PushMenu(GameManager.GameState.SelectionLevel);
        }
        else if (target.GetComponent<LevelProperties>() != null)
        {
            Scene<SelectionScene>().GoAhead(target);
        }
        else if (name == "Back" && Scene<BaseMenu>() != null)
        {
            Scene<BaseMenu>().OnBackBtnPress();
        }
        else if (name == "Door")
        {
            target.GetComponentInParent<OvenProcess>().OnClickOvenDoor();
        }
        else if (target.GetComponent<ItemProperty>() != null)
        {
            target.GetComponent<ItemProperty>().OnItemClicked();
        }
        else
        {
            said = "nothing took the click on " + name;
        }
        World.Frame(World.FrameTime);
        return said;
    }

    public static void Wait(float seconds) => World.Run(seconds);

    /// <summary>The object and its children, a line each: name, active or not, sprite, text, fill.</summary>
    public static string Look(string name, int nth = 1)
    {
        GameObject target = World.Objects.Where(o => o.name == name).Skip(nth - 1).FirstOrDefault();
        if (target == null) return "no object named " + name;
        StringBuilder text = new StringBuilder();
        Describe(target.transform, "", text);
        return text.ToString();
    }

    static void Describe(Transform at, string indent, StringBuilder text)
    {
        GameObject o = at.gameObject;
        text.Append(indent).Append(o.name).Append(o.activeSelf ? " active" : " inactive");
        SpriteRenderer picture = o.GetComponent<SpriteRenderer>();
        if (picture != null) text.Append(" sprite=").Append(picture.sprite?.name ?? "none").Append(picture.enabled ? "" : "(off)");
        if (o.GetComponent<Text>() != null) text.Append(" text=\"").Append(o.GetComponent<Text>().text).Append('"');
        if (o.GetComponent<Image>() != null) text.Append(" fill=").Append(o.GetComponent<Image>().fillAmount.ToString("F2"));
        text.AppendLine();
        for (int i = 0; i < at.childCount; i++) Describe(at.GetChild(i), indent + "  ", text);
    }

    static T Scene<T>() where T : class =>
        World.Objects.Select(o => o.GetComponent<T>()).FirstOrDefault(found => found != null);

    static void Main()
    {
        Start();
        Console.WriteLine("Commands: click NAME [N], wait SECONDS, look NAME [N]");
        for (string line = Console.ReadLine(); line != null; line = Console.ReadLine())
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length < 2) continue;
            int nth = words.Length > 2 && int.TryParse(words[2], out int n) ? n : 1;
            try
            {
                switch (words[0])
                {
                    case "click":
                        string said = Click(words[1], nth);
                        if (said != null) Console.WriteLine(said);
                        break;
                    case "wait":
                        Wait(float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture));
                        break;
                    case "look":
                        Console.Write(Look(words[1], nth));
                        break;
                    default:
                        Console.WriteLine("unknown command " + words[0]);
                        break;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e);
            }
        }
    }
}
