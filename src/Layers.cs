/*
 * Static string constants naming layers, so callers share one spelling instead of repeating
 * literals; each value equals its field name, and the fields are public, static and not readonly,
 * so any code may reassign them.
 */
using Google.Protobuf;

public class Layers
{
    public static string Default = "Default";
    public static string UI = "UI";
    public static string HighPolyCamera = "HighPolyCamera";
    public static string Particles = "Particles";
    public static string UIParticles = "UIParticles";
    public static string Ground = "Ground";
    public static string Ball = "Ball";
    public static string Chest = "Chest";
    public static string ShooterCamera = "ShooterCamera";
    public static string KeeperCamera = "KeeperCamera";
    public static string Wind = "Wind";
    public static string GameResult = "GameResult";

    public static string Stadium = "Stadium";

    public static string ReplayInditor = "ReplayInditor";

    public static string Model = "Model";
}
