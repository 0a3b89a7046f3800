// Replacement for the Reporter log viewer: keeps the lines that Debug prints and draws them in
// OnGUIDraw, which ReporterGUI calls on every OnGUI.
using System.Collections.Generic;
using UnityEngine;

public class Reporter : MonoBehaviour
{
    readonly List<string> lines = new List<string>();

    void Awake()
    {
        Application.logMessageReceived += Keep;
    }

    /// <summary>
    /// A destroyed viewer stops listening at the next line.
    /// </summary>
    void Keep(string line)
    {
        if (this) lines.Add(line); else Application.logMessageReceived -= Keep;
    }

    public void OnGUIDraw()
    {
        foreach (var line in lines) GUILayout.Label(line);
    }
}
