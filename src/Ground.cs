using UnityEngine;

/// <summary>The ground row; its own type lets FrogController, Mill and LevelSelector find it.</summary>
public class Ground : BackgroundMover { }
