/*
 * Pairs an audio clip with a float; serializable so Unity can store it in fields.
 */
using System;
using DG.Tweening;
using UnityEngine;

[Serializable]
public class Melodie
{
	public AudioClip melodie;

	public float probabilitate;
}
