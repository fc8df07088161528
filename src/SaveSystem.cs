/*
 * Persists StaticManager as JSON in a single file under the persistent data path, via a
 * StaticManagerData snapshot.
 */
using UnityEngine;
using System.IO;

public static class SaveSystem 
{
    public static void SaveStaticManager (StaticManager staticManager) 
    {
        string path = Application.persistentDataPath + "/EcoRun.tg";
        StaticManagerData data = new StaticManagerData(staticManager);
        // Overwrites any previous save in full.
        File.WriteAllText(path, JsonUtility.ToJson(data));
    }
    public static StaticManagerData LoadStaticManager() 
    {
        string path = Application.persistentDataPath + "/EcoRun.tg";
        if (File.Exists(path)) {
            StaticManagerData data = JsonUtility.FromJson<StaticManagerData>(File.ReadAllText(path));
            return data;
        } else {
            // With no save file yet, callers receive null and must handle it.
            return null;
        }
    }


}
