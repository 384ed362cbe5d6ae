// The start: does the engine's part. It loads a level, builds the scene as the editor would and
// runs its frames.
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Set by BuildScene and read by Main's per-second report and by the tests; both stay null
    /// until a scene is built.
    /// </summary>
    public static AudioSource music;
    public static ParticleEmitter dust;

    // dotnet run --project example -- LEVEL [SECONDS]
    public static void Main(string[] args)
    {
        BuildScene(args[0]);
        // Invariant culture, so "2.5" reads the same in any locale and gives 150 frames of 1/60 s;
        // the default is 10 s.
        float seconds = args.Length > 1 ? float.Parse(args[1], CultureInfo.InvariantCulture) : 10f;
        for (int frame = 1; frame <= seconds * 60; frame++)
        {
            Engine.Frame(1f / 60f);
            // Whole seconds by integer division: frames 60 and 120 print "1 s" and "2 s".
            if (frame % 60 == 0)
            {
                System.Console.WriteLine(frame / 60 + " s: music " + (music.clip ? music.clip.name : "none") +
                    " at volume " + music.volume + ", dust storm " + (dust.emit ? "emitting" : "still"));
            }
        }
    }

    public static void BuildScene(string level)
    {
        Engine.Clear();
        // Set before any component is added, because AddComponent runs each Awake at once.
        Application.loadedLevelName = level;

        GameObject camera = new GameObject("Main Camera");
        camera.AddComponent<SmoothFollow>();
        camera.AddComponent<CameraController>();
        new GameObject("AudioManager").AddComponent<AudioManager>();
        new GameObject("InputManager").AddComponent<InputManager>();
        new GameObject("ControllerSwitcher").AddComponent<ControllerSwitcher>();
        // clipNames is assigned after AddComponent, so after Awake has run but before the first
        // frame's Start.
        new GameObject("DynamiteAudioManager").AddComponent<DynamiteAudioManager>().clipNames = new string[0];

        GameObject voiceOver = new GameObject("VoiceOverFX");
        // AudioSource goes first because VoiceOverFX's Awake reads it at once; the other order
        // leaves VoiceOverFX.source null.
        voiceOver.AddComponent<AudioSource>();
        voiceOver.AddComponent<VoiceOverFX>();

        GameObject dustStorm = new GameObject("DustStorm");
        dust = dustStorm.AddComponent<ParticleEmitter>();
        dustStorm.AddComponent<DustStormManager>();

        GameObject musicObject = new GameObject("MusicManager");
        music = musicObject.AddComponent<AudioSource>();
        musicObject.AddComponent<MusicSource>();
        MusicManager musicManager = musicObject.AddComponent<MusicManager>();
        // Each public AudioClip field gets a clip named after it, such as inGameMusic, of length
        // 0, so isPlaying is false right after it plays.
        foreach (FieldInfo field in typeof(MusicManager).GetFields())
        {
            if (field.FieldType == typeof(AudioClip))
            {
                field.SetValue(musicManager, new AudioClip(field.Name, 0f));
            }
        }

        // Eight pages, so every starting page in JournalBoatController.pageNums is there, and two
        // meshes of the closed journal.
        GameObject journal = new GameObject("Journal");
        journal.AddComponent<JournalPageManager>().pages = Renderers(journal, 8);
        journal.AddComponent<JournalBoatController>().closedRenderers = Renderers(journal, 2);
    }

    /// <summary>
    /// Renderer is not a MonoBehaviour, so these components get no Awake and no frames; each starts
    /// enabled.
    /// </summary>
    static Renderer[] Renderers(GameObject owner, int count)
    {
        Renderer[] renderers = new Renderer[count];
        for (int i = 0; i < count; i++)
        {
            renderers[i] = owner.AddComponent<Renderer>();
        }
        return renderers;
    }
}
