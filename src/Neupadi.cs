using UnityEngine;

/// <summary>
/// Neupadisuper on the main mode's player, with the particles that GameCreator plays at its feet.
/// </summary>
public class Neupadi : Neupadisuper
{
	public ParticleSystem PS;
}
