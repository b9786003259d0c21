/*
 * Turns one text command into simulated input, inspector edits, physics contacts or a printout of
 * the scene, and then advances the game by a frame. Run splits the line into a command word and an
 * argument, checks the argument's shape in each case guard, and passes it to a private handler.
 * The handlers find objects by name with GameObject.Find. press works through a Button's onClick,
 * inspect through reflection, and touch through SendMessage. show walks the hierarchy recursively.
 */
using System;
using System.Globalization;
using System.Reflection;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player's input, the designer's inspector and the screen, as the host plays them: each
/// command is followed by one frame at 60 frames a second of game time.
/// </summary>
public static class Commands
{
    /// <summary>
    /// One frame at 60 frames a second, about 0.0167 s. It is the step for every call to
    /// Host.RunFrame here, and the divisor that turns wait's seconds into frames.
    /// </summary>
    public const float k_FrameTime = 1f / 60;
    public const string k_Usage = "usage: tap X Y | touch NAME | press NAME | inspect NAME MEMBER [VALUE] | wait SECONDS | show";

    /// <summary>
    /// Runs one command line and then one frame; anything unknown prints the usage.
    /// </summary>
    public static void Run(string i_Line)
    {
        // The count of 2 keeps everything after the first word as one argument, so touch and press
        // can take names that contain spaces. Example: "touch Spike Trigger" gives "touch" and
        // "Spike Trigger".
        string[] words = i_Line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        string argument = words.Length > 1 ? words[1].Trim() : "";
        // The same argument split into words, for the commands that take several values. A name
        // given to inspect therefore cannot contain a space.
        string[] point = argument.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // An empty or blank line has no words, matches no case, and prints the usage.
        switch (words.Length > 0 ? words[0] : "")
        {
            // Both coordinates must parse with the invariant culture, so "1,5" is not one and a
            // half. Any other word count falls to the usage.
            case "tap" when point.Length == 2 && float.TryParse(point[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float x) && float.TryParse(point[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float y):
                // The mouse position is set before the press, so the tap area's click handler can
                // read it as the tap point.
                Input.mousePosition = new Vector3(x, y, 0);
                press("TapArea");
                break;
            case "touch" when argument != "":
                touch(argument);
                break;
            case "press" when argument != "":
                press(argument);
                break;
            // Two words inspect an inspector button, and three set a field. A fourth word prints
            // the usage.
            case "inspect" when point.Length == 2 || point.Length == 3:
                inspect(point[0], point[1], point.Length == 3 ? point[2] : null);
                break;
            case "wait" when float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
                // The frame count is the seconds times 60, rounded. For example, "wait 0.5" gives
                // 30 frames, and with the frame at the end of Run the game moves 31 frames. A zero
                // or negative time runs none here.
                for (int i = 0; i < Math.Round(seconds / k_FrameTime); i++)
                {
                    Host.RunFrame(k_FrameTime);
                }
                break;
            // "show" takes no argument. Each transform without a parent starts its own indented
            // listing.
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
        // Every line advances one frame after its command, even a line that only printed the
        // usage.
        Host.RunFrame(k_FrameTime);
    }

    private static void press(string i_Name)
    {
        // GameObject.Find only returns active objects, so buttons on inactive screens are reported
        // as missing.
        GameObject target = GameObject.Find(i_Name);
        Button button = target != null ? target.GetComponent<Button>() : null;
        // A disabled button is treated like a missing one, so its onClick never runs.
        if (button == null || !button.interactable)
        {
            Console.WriteLine("no active button {0}", i_Name);
            return;
        }
        button.onClick.Invoke();
    }

    /// <summary>
    /// The designer's part, on a script of the object: a press of the inspector button MEMBER, or
    /// with a value a change of the field MEMBER, then the method its OnValueChanged names.
    /// </summary>
    private static void inspect(string i_Name, string i_Member, string i_Value)
    {
        // These flags let the lookup reach private inspector-button methods. The field lookup at
        // 88 uses the default GetField search, which only covers public fields.
        const BindingFlags k_Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        GameObject target = GameObject.Find(i_Name);
        MonoBehaviour[] scripts = target != null ? target.GetComponentsInChildren<MonoBehaviour>() : new MonoBehaviour[0];
        // GetComponentsInChildren also returns scripts from descendants. This filter keeps only
        // the scripts on the named object itself, and the first one that handles the member ends
        // the search.
        foreach (MonoBehaviour script in Array.FindAll(scripts, x => x.gameObject == target))
        {
            Type type = script.GetType();
            // Passing Type.EmptyTypes matches only a parameterless overload.
            MethodInfo button = type.GetMethod(i_Member, k_Flags, Type.EmptyTypes);
            FieldInfo field = type.GetField(i_Member);
            // The value stays null when the field is missing or the text does not parse. The loop
            // then moves on to the next script.
            object value = field != null && i_Value != null ? parse(i_Value, field.FieldType) : null;
            // A method runs only if it carries Odin's ButtonAttribute and no value was given.
            // Given a value, the same name is handled as a field.
            if (i_Value == null && button != null && button.IsDefined(typeof(ButtonAttribute), true))
            {
                button.Invoke(script, null);
                return;
            }
            if (value != null)
            {
                field.SetValue(script, value);
                OnValueChangedAttribute changed = field.GetCustomAttribute<OnValueChangedAttribute>();
                if (changed != null)
                {
                    // The method named in the attribute runs after SetValue, so it sees the new
                    // value. It also has to be parameterless.
                    type.GetMethod(changed.MethodName, k_Flags, Type.EmptyTypes).Invoke(script, null);
                }
                return;
            }
        }
        // The message is reached only when no script on the object handled the member, or the
        // object was not found.
        Console.WriteLine("no {0} on an active {1}", i_Value == null ? "inspector button " + i_Member : "field " + i_Member + " that takes " + i_Value, i_Name);
    }

    /// <summary>
    /// A bool, a number or an enum's name, else null.
    /// </summary>
    private static object parse(string i_Value, Type i_Type)
    {
        if (i_Type.IsEnum)
        {
            // Enum.TryParse also accepts numeric text. IsDefined rejects a number that no member
            // has, so "7" fails unless some member equals 7.
            return Enum.TryParse(i_Type, i_Value, out object named) && Enum.IsDefined(i_Type, named) ? named : null;
        }
        try
        {
            // Only primitive fields (bool, the numeric types, char) are converted. Strings,
            // vectors and references give null, and so cannot be set.
            return i_Type.IsPrimitive ? Convert.ChangeType(i_Value, i_Type, CultureInfo.InvariantCulture) : null;
        }
        catch (Exception exception) when (exception is FormatException || exception is OverflowException)
        {
            return null;
        }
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
        // The ball used is the last one in the array the search returns.
        GameObject ball = balls[balls.Length - 1].gameObject;
        Collider2D ballCollider = ball.GetComponent<Collider2D>();
        Collider2D collider = target.GetComponent<Collider2D>();
        // A target with no collider, or a disabled one, is skipped without a message.
        if (collider == null || !collider.enabled)
        {
            return;
        }
        if (collider.isTrigger)
        {
            // Both sides get the enter message with the other side's collider, so the target's
            // script and the ball's script each react.
            target.SendMessage("OnTriggerEnter2D", ballCollider);
            ball.SendMessage("OnTriggerEnter2D", collider);
        }
        else
        {
            // For a solid collider, each side gets its own Collision2D, built around the collider
            // of the other side.
            target.SendMessage("OnCollisionEnter2D", new Collision2D(ballCollider));
            ball.SendMessage("OnCollisionEnter2D", new Collision2D(collider));
        }
    }

    private static void show(Transform i_Transform, string i_Indent)
    {
        // An inactive object is left out together with its whole subtree.
        if (!i_Transform.gameObject.activeSelf)
        {
            return;
        }
        string line = i_Indent + i_Transform.name + " " + i_Transform.position;
        TMPro.TextMeshProUGUI text = i_Transform.GetComponent<TMPro.TextMeshProUGUI>();
        SpriteRenderer spriteRenderer = i_Transform.GetComponent<SpriteRenderer>();
        Image image = i_Transform.GetComponent<Image>();
        Rigidbody2D body = i_Transform.GetComponent<Rigidbody2D>();
        Animator animator = i_Transform.GetComponent<Animator>();
        Canvas canvas = i_Transform.GetComponent<Canvas>();
        Camera camera = i_Transform.GetComponent<Camera>();
        Collider2D collider = i_Transform.GetComponent<Collider2D>();
        RectTransform rectTransform = i_Transform as RectTransform;
        Sprite sprite = image != null ? image.sprite : spriteRenderer != null ? spriteRenderer.sprite : null;
        // The alpha is taken from the Image before the SpriteRenderer. Objects with neither count
        // as opaque and print no alpha.
        float alpha = image != null ? image.color.a : spriteRenderer != null ? spriteRenderer.color.a : 1;
        float rotation = i_Transform.rotation.eulerAngles.z;
        Vector3 scale = i_Transform.localScale;
        // Each extra item is printed only when it differs from the default. For example, an
        // unrotated, unscaled star prints just its name, its position and " sprite star".
        line += rotation != 0 ? string.Format(" rotation {0:F2}", rotation) : "";
        line += text != null ? " text \"" + text.text + "\"" : "";
        line += sprite != null ? " sprite " + sprite.name : "";
        line += alpha < 1 ? string.Format(" alpha {0:F2}", alpha) : "";
        line += scale.x != 1 || scale.y != 1 || scale.z != 1 ? " scale " + scale : "";
        line += rectTransform != null && rectTransform.sizeDelta.SqrMagnitude() != 0 ? " size " + rectTransform.sizeDelta : "";
        line += rectTransform != null && rectTransform.anchorMin.SqrMagnitude() != 0 ? " anchor " + rectTransform.anchorMin : "";
        line += body != null ? " velocity " + body.velocity + " mass " + body.mass : "";
        line += body != null && body.sharedMaterial != null ? " material " + body.sharedMaterial.name : "";
        line += collider != null && !collider.enabled ? " collider off" : "";
        line += canvas != null ? " camera " + (canvas.worldCamera != null ? canvas.worldCamera.name : "none") : "";
        line += camera != null ? string.Format(" orthographic size {0:F2}", camera.orthographicSize) : "";
        foreach (AnimatorControllerParameter parameter in animator != null ? animator.parameters : new AnimatorControllerParameter[0])
        {
            // Every animator parameter is read with GetBool, whatever its type.
            line += " " + parameter.name + " " + animator.GetBool(parameter.name);
        }
        Console.WriteLine(line);
        for (int i = 0; i < i_Transform.childCount; i++)
        {
            // Each level of depth adds two spaces of indent.
            show(i_Transform.GetChild(i), i_Indent + "  ");
        }
    }
}
