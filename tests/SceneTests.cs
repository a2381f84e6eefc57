using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;

// Engine state is static, so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on fresh saved data, with the stand-ins unpaid.
public abstract class SceneTests
{
    protected SceneTests()
    {
        File.Delete("PlayerPrefs.txt");
        AppStore.pays = false;
        Advertisement.ready = true;
        Advertisement.result = ShowResult.Finished;
        Vungle.available = false;
    }

    protected static void Run(params string[] lines)
    {
        foreach (var line in lines)
        {
            Program.Run(line);
        }
    }

    protected static bool Active(string name)
    {
        return GameObject.Find(name) != null;
    }
}
