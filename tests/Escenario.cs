using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so one test runs at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A new game: no saved prefs, fresh counters, ads that finish, and the scene PlayFast loaded by the start's code.</summary>
public abstract class Escenario
{
	protected readonly StringWriter Salida = new StringWriter();

	protected Escenario(){
		PlayerPrefs.DeleteAll();
		GestorLandia.ResetCont();
		GestorLandia.ResetContRate();
		Monedero.m_cmonedas = 0;
		Slotx2.hagoQuest = false;
		QuestEvents.CuantosQuestDone = 0;
		Advertisement.NextResult = ShowResult.Finished;
		Advertisement.isSupported = true;
		Console.SetOut(Salida);
		Escena.Iniciar();
	}

	protected static GameObject O(string nombre){ return Engine.Objects.Find(o => o.name == nombre); }
	protected static bool Activo(string nombre){ return O(nombre).activeSelf; }
	protected static string Texto(string nombre){ return O(nombre).GetComponent<Text>().text; }
	protected static GestorLandia Gestor { get { return O("GestorLandia").GetComponent<GestorLandia>(); } }

	/// <summary>Plays the player's actions as the start reads them.</summary>
	protected static void Hacer(params string[] acciones){
		foreach(string accion in acciones) Escena.Accion(accion);
	}

	protected bool Dijo(string texto){ return Salida.ToString().Contains(texto); }
}
