// Stand-in for NGUI's widgets, which can't be had here: only the fields that the project sets.
using UnityEngine;

public class UIRoot : MonoBehaviour { public int manualHeight, minimumHeight, maximumHeight; }
public class UISprite : MonoBehaviour { public Color32 color; }
public class UILabel : MonoBehaviour { public string text; }
