// The Player: does the host's part that Unity would do for the game's scripts. It loads the scenes
// (Scenes.cs), runs the frames and turns typed commands into mouse, key and touch input; after each
// command it prints the last frame's screen lines, then the ball's position, the arrow's material and
// the shadow's ignoreLayers where they exist, and a blank line.
using System;
using UnityEngine;

int hole = 0;
for (int i = 0; i + 1 < args.Length; i += 2)
    if (args[i] == "--platform") Application.platform = Enum.Parse<RuntimePlatform>(args[i + 1]);
    else if (args[i] == "--hole") hole = int.Parse(args[i + 1]);

Scenes.Register(hole > 0);
if (hole == 0) Host.Build(Scenes.Boot);
Application.LoadLevel(hole);
Frame();
Frame();
Print();

string line;
while (!Host.quit && (line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0) continue;
    try
    {
        switch (words[0])
        {
            case "click":
            case "rclick":
                int button = words[0] == "click" ? 0 : 1;
                Input.mouse = new Vector2(float.Parse(words[1]), float.Parse(words[2]));
                Input.buttonDown = button;
                Frame();
                Input.buttonUp = button;
                Frame();
                break;
            case "keydown":
                Input.keyDown = Enum.Parse<KeyCode>(words[1]);
                Frame();
                break;
            case "keyup":
                Input.keyUp = Enum.Parse<KeyCode>(words[1]);
                Frame();
                break;
            case "move":
                Input.mouseX = float.Parse(words[1]);
                Frame();
                break;
            case "touch":
                Input.touch = new Touch
                {
                    position = new Vector2(float.Parse(words[1]), Screen.height - float.Parse(words[2])),
                    phase = Enum.Parse<TouchPhase>(words[3]),
                    deltaPosition = new Vector2(words.Length > 4 ? float.Parse(words[4]) : 0, 0)
                };
                Frame();
                break;
            case "wait":
                for (int n = int.Parse(words[1]); n > 0 && !Host.quit; n--) Frame();
                break;
            case "gizmos":
                Host.DrawGizmos();
                break;
            default:
                throw new FormatException();
        }
    }
    catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
    {
        Console.WriteLine("commands: click X Y, rclick X Y, keydown KEY, keyup KEY, move DX, touch X Y PHASE [DX], wait N, gizmos");
        continue;
    }
    Print();
}

// One frame with this command's input; the mouse stays where it was put.
static void Frame()
{
    Host.Frame();
    Input.buttonDown = Input.buttonUp = -1;
    Input.keyDown = Input.keyUp = null;
    Input.mouseX = 0;
    Input.touch = null;
}

static void Print()
{
    foreach (var drawn in Host.lines) Console.WriteLine(drawn);
    var ball = GameObject.Find("ball(Clone)");
    if (ball) Console.WriteLine("ball " + ball.transform.position);
    var pointer = GameObject.Find("arrow");
    if (pointer) Console.WriteLine("arrow " + pointer.GetComponent<Renderer>().material);
    var shadow = GameObject.Find("shadow");
    if (shadow) Console.WriteLine("shadow " + shadow.GetComponent<Projector>().ignoreLayers);
    Console.WriteLine();
}
