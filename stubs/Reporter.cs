// Replacement for the Reporter log viewer: keeps the lines that Debug prints and draws them in
// OnGUIDraw, which ReporterGUI calls on every OnGUI.
using System.Collections.Generic;
using UnityEngine;

public class Reporter : MonoBehaviour
{
    readonly List<string> lines = new List<string>();

    void Awake()
    {
        Application.logMessageReceived += lines.Add;
    }

    public void OnGUIDraw()
    {
        foreach (var line in lines) GUILayout.Label(line);
    }
}
