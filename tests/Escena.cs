using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test builds its scene anew on the engine stand-in, as the example does.
public abstract class Escena
{
	protected Escena() { Host.Reset(); }

	protected static void Suelo() => Nivel.Caja(Nivel.Nuevo("Ground", 0, -1, "Untagged", Nivel.Suelo), 100, 1);
	protected static int Corazones => GameObject.Find("PanelVida").transform.childCount;
	protected static int Cuantos(string name) => Object.FindObjectsOfType<Transform>().Count(t => t.gameObject.name == name);
	protected static int Vida(Component c) => c.GetComponent<Health>().healthPoints;
}
