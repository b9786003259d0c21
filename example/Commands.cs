using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player's input and the screen, as the host plays them: each command is followed by one
/// frame at 60 frames a second of game time.
/// </summary>
public static class Commands
{
    public const float k_FrameTime = 1f / 60;
    public const string k_Usage = "usage: tap X Y | touch NAME | press NAME | wait SECONDS | show";

    /// <summary>
    /// Runs one command line and then one frame; anything unknown prints the usage.
    /// </summary>
    public static void Run(string i_Line)
    {
        string[] words = i_Line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        string argument = words.Length > 1 ? words[1].Trim() : "";
        string[] point = argument.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.Length > 0 ? words[0] : "")
        {
            case "tap" when point.Length == 2 && float.TryParse(point[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float x) && float.TryParse(point[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float y):
                Input.mousePosition = new Vector3(x, y, 0);
                press("TapArea");
                break;
            case "touch" when argument != "":
                touch(argument);
                break;
            case "press" when argument != "":
                press(argument);
                break;
            case "wait" when float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
                for (int i = 0; i < Math.Round(seconds / k_FrameTime); i++)
                {
                    Host.RunFrame(k_FrameTime);
                }
                break;
            case "show" when argument == "":
                foreach (Transform transform in UnityEngine.Object.FindObjectsOfType<Transform>())
                {
                    if (transform.parent == null)
                    {
                        show(transform, "");
                    }
                }
                break;
            default:
                Console.WriteLine(k_Usage);
                break;
        }
        Host.RunFrame(k_FrameTime);
    }

    private static void press(string i_Name)
    {
        GameObject target = GameObject.Find(i_Name);
        Button button = target != null ? target.GetComponent<Button>() : null;
        if (button == null || !button.interactable)
        {
            Console.WriteLine("no active button {0}", i_Name);
            return;
        }
        button.onClick.Invoke();
    }

    /// <summary>
    /// The physics' part: the newest ball touches the object, as a trigger or a collision.
    /// </summary>
    private static void touch(string i_Name)
    {
        Ball[] balls = UnityEngine.Object.FindObjectsOfType<Ball>();
        GameObject target = GameObject.Find(i_Name);
        if (balls.Length == 0 || target == null)
        {
            Console.WriteLine("no ball or no active {0} to touch", i_Name);
            return;
        }
        GameObject ball = balls[balls.Length - 1].gameObject;
        Collider2D ballCollider = ball.GetComponent<Collider2D>();
        Collider2D collider = target.GetComponent<Collider2D>();
        if (collider == null || !collider.enabled)
        {
            return;
        }
        if (collider.isTrigger)
        {
            target.SendMessage("OnTriggerEnter2D", ballCollider);
            ball.SendMessage("OnTriggerEnter2D", collider);
        }
        else
        {
            target.SendMessage("OnCollisionEnter2D", new Collision2D(ballCollider));
            ball.SendMessage("OnCollisionEnter2D", new Collision2D(collider));
        }
    }

    private static void show(Transform i_Transform, string i_Indent)
    {
        if (!i_Transform.gameObject.activeSelf)
        {
            return;
        }
        string line = i_Indent + i_Transform.name + " " + i_Transform.position;
        TMPro.TextMeshProUGUI text = i_Transform.GetComponent<TMPro.TextMeshProUGUI>();
        SpriteRenderer spriteRenderer = i_Transform.GetComponent<SpriteRenderer>();
        Image image = i_Transform.GetComponent<Image>();
        Rigidbody2D body = i_Transform.GetComponent<Rigidbody2D>();
        Sprite sprite = image != null ? image.sprite : spriteRenderer != null ? spriteRenderer.sprite : null;
        Vector3 scale = i_Transform.localScale;
        line += text != null ? " text \"" + text.text + "\"" : "";
        line += sprite != null ? " sprite " + sprite.name : "";
        line += scale.x != 1 || scale.y != 1 || scale.z != 1 ? " scale " + scale : "";
        line += body != null ? " velocity " + body.velocity : "";
        Console.WriteLine(line);
        for (int i = 0; i < i_Transform.childCount; i++)
        {
            show(i_Transform.GetChild(i), i_Indent + "  ");
        }
    }
}
