using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds scenes as the example does and runs their frames. AudioManager loads its table once a
/// process, so the clips are written and Resources.folder pointed at them before the first scene.
/// </summary>
static class Scene
{
    static Scene()
    {
        Resources.folder = Path.Combine(Path.GetTempPath(), "clips-" + Guid.NewGuid());
        WriteWav("Audio/VO/Dynamite1.wav", 8000);
        WriteWav("Audio/VO/Dynamite2.wav", 4000);
        WriteWav("Audio/SoundEffects/Splash.wav", 12000);
    }

    /// <summary>
    /// 8000 bytes a second: 8 kHz, 8-bit, mono.
    /// </summary>
    static void WriteWav(string path, int dataBytes)
    {
        string file = Path.Combine(Resources.folder, path);
        Directory.CreateDirectory(Path.GetDirectoryName(file));
        using (BinaryWriter writer = new BinaryWriter(File.Create(file)))
        {
            writer.Write("RIFF".ToCharArray());
            writer.Write(36 + dataBytes);
            writer.Write("WAVEfmt ".ToCharArray());
            writer.Write(16);
            writer.Write((short)1);
            writer.Write((short)1);
            writer.Write(8000);
            writer.Write(8000);
            writer.Write((short)1);
            writer.Write((short)8);
            writer.Write("data".ToCharArray());
            writer.Write(dataBytes);
            writer.Write(new byte[dataBytes]);
        }
    }

    /// <summary>
    /// Builds the level's scene and runs its first frame, which starts every script.
    /// </summary>
    public static void Start(string level)
    {
        Program.BuildScene(level);
        Run(1 / 60f);
    }

    public static void Run(float seconds)
    {
        for (int frame = 0; frame < Math.Round(seconds * 60); frame++)
        {
            Engine.Frame(1f / 60f);
        }
    }

    /// <summary>
    /// What the console printed while the action ran: the speaker's plays and the log.
    /// </summary>
    public static string Heard(Action action)
    {
        StringWriter heard = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(heard);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return heard.ToString();
    }
}
