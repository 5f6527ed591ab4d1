using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The scene PlayFast as Unity would load it: an object for each serialized field of the scripts, named
/// after its field, and a pool of enemies and their drops. Art is blank.
/// </summary>
public static class Escena {

	// Objects that the scene holds hidden until the game shows them.
	static readonly string[] Ocultos = { "CamMision", "StartMision", "Avisador", "AvisadorQuest", "ImagenPausaB", "ShoCredi", "MaquinaMision" };
	/// <summary>
	/// Extra components by field name, added before the field's own type; for example, a
	/// MaquinaMision field gets an object that carries Slotx2.
	/// </summary>
	static readonly Dictionary<string, Type> Componentes = new Dictionary<string, Type> {
		{ "ImagenFade", typeof(Image) }, { "ImagenPausa", typeof(Image) },
		{ "MisionBoton", typeof(Button) }, { "InsaneBoton", typeof(Button) }, { "toRecord", typeof(Button) },
		{ "LaCamara", typeof(CameraSmoothFollow) }, { "MaquinaMision", typeof(Slotx2) }
	};
	static readonly string[] Enemigos = { "Creep", "Zombie", "Raptor" };
	static readonly string[] Premios = { "Chispas", "Moneda", "DisparoUp" };

	public static void Iniciar () {
		// The builder has to be set before the load, since Engine.Load calls it to create every
		// object; any later LoadScene runs the same builder again.
		Engine.Builder = Construir;
		SceneManager.LoadScene("PlayFast");
	}

	static void Construir (string escena) {
		Script<GestorLandia>();
		Script<BaseAds>();
		Script<GesFrases>();
		new GameObject("Monedero").AddComponent<Monedero>();
		new GameObject("SendEvents").AddComponent<SendEvents>();
		GameObject luces = new GameObject("Luces");
		luces.AddComponent<Light>().color = new Color(1f, 0.95f, 0.85f, 1f);
		luces.AddComponent<CambioMiClima>();
		GameObject fuego = new GameObject("Fuego");
		fuego.tag = "Fuego";
		fuego.AddComponent<Collider>();
		fuego.SetActive(false);

		PoolManager pool = new GameObject("PoolManager").AddComponent<PoolManager>();
		// Six names with five copies each give a pool of 30 objects, all inactive so that Spawn
		// can find free ones.
		foreach(string nombre in Enemigos.Concat(Premios)){
			for(int i = 0; i < 5; i++){
				GameObject objeto = new GameObject(nombre);
				objeto.SetActive(false);
				pool.Piscina.Add(objeto);
				if(Enemigos.Contains(nombre)){
					objeto.AddComponent<Rigidbody>();
					Basenemy enemigo = objeto.AddComponent<Basenemy>();
					enemigo.soyel = nombre;
					// Each enemy gets the three drop names in Premios order, so those names match
					// objects in this same pool.
					enemigo.partis = Premios[0];
					enemigo.Moneda = Premios[1];
					enemigo.DisparoUp = Premios[2];
				}
			}
		}
	}

	/// <summary>
	/// Only public instance fields declared on T itself are filled, so inherited fields stay unset.
	/// A Sprite field gets a blank sprite. A GameObject field gets a new object named after the
	/// field, and any other field type gets that object's new component of the field's type. A name
	/// in Ocultos is deactivated before assignment, so MaquinaMision's Slotx2.OnEnable waits until
	/// the game shows it.
	/// </summary>
	static void Script<T> () where T : MonoBehaviour, new() {
		T script = new GameObject(typeof(T).Name).AddComponent<T>();
		foreach(FieldInfo campo in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)){
			if(campo.FieldType == typeof(Sprite)){
				campo.SetValue(script, new Sprite());
				continue;
			}
			GameObject objeto = new GameObject(campo.Name);
			if(Componentes.ContainsKey(campo.Name)) objeto.AddComponent(Componentes[campo.Name]);
			if(Ocultos.Contains(campo.Name)) objeto.SetActive(false);
			campo.SetValue(script, campo.FieldType == typeof(GameObject) ? objeto : objeto.AddComponent(campo.FieldType));
		}
	}

	/// <summary>
	/// One action of the player: "Script.Method" taps a button, "wait SECONDS" runs frames for that long,
	/// "spawn NAME", "hit NAME", "ad finished|skipped|failed|none", "push TEXT" or "show".
	/// </summary>
	public static void Accion (string linea) {
		// The first word is the command and the rest is its argument. A command with exactly one
		// dot, such as GestorLandia.Dead, is read as Script.Method. The script is the first
		// MonoBehaviour of any object, active or not, whose type name matches, and only each
		// object's first MonoBehaviour is checked.
		string[] partes = linea.Trim().Split(' ', 2);
		string arg = partes.Length > 1 ? partes[1] : "";
		string[] toque = partes[0].Split('.');
		Component script = toque.Length == 2 ? Engine.Objects.Select(o => o.GetComponent<MonoBehaviour>()).FirstOrDefault(s => s != null && s.GetType().Name == toque[0]) : null;
		ShowResult final = ShowResult.Finished;
		// Only a method with no parameters is sent; any other Script.Method falls through and is
		// reported as unknown.
		if(script != null && script.GetType().GetMethod(toque[1], Type.EmptyTypes) != null){
			Engine.Send(script, toque[1]);
		}else if(partes[0] == "wait" && float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float segundos)){
			// The frame rate is the target rate, or 30 when none is set; for example, wait 2 at 30
			// fps runs 60 frames of 1/30 s each.
			int fps = Application.targetFrameRate > 0 ? Application.targetFrameRate : 30;
			for(int i = 0; i < Math.Round(segundos * fps); i++) Engine.Frame(1f / fps);
		}else if(partes[0] == "spawn"){
			// If no free object of that name is left, nothing is spawned.
			PoolManager.Spawn(arg, new Vector3(20f, 0f, 0f));
		}else if(partes[0] == "hit" && GameObject.Find(arg) != null){
			// The Fuego collider is looked up among all objects, not just active ones, because it
			// stays hidden.
			GameObject.Find(arg).SendMessage("OnTriggerEnter", Engine.Objects.First(o => o.tag == "Fuego").GetComponent<Collider>());
		}else if(partes[0] == "ad" && (arg == "none" || Enum.TryParse(arg, true, out final))){
			Advertisement.NextResult = arg == "none" ? null : final;
		}else if(partes[0] == "push"){
			OneSignal.Arrive(arg);
		}else if(partes[0] == "show"){
			Mostrar();
		}else if(partes[0] != ""){
			Console.WriteLine("unknown action: " + linea);
		}
	}

	/// <summary>
	/// An object counts as shown by its own active flag alone. Each name is printed once, then
	/// every enabled Text and every Image on the shown objects, then the globals.
	/// </summary>
	static void Mostrar () {
		List<GameObject> activos = Engine.Objects.Where(o => o.activeSelf).ToList();
		Console.WriteLine("screen: " + string.Join(", ", activos.Select(o => o.name).Distinct()));
		foreach(Text texto in activos.Select(o => o.GetComponent<Text>()).Where(t => t != null && t.enabled)){
			Console.WriteLine("  " + texto.gameObject.name + ": \"" + texto.text.Replace("\n", "\\n") + "\"");
		}
		foreach(Image imagen in activos.Select(o => o.GetComponent<Image>()).Where(i => i != null)){
			Console.WriteLine("  " + imagen.gameObject.name + ": " + imagen.color + " alpha " + imagen.alpha);
		}
		Console.WriteLine("  coins " + Monedero.m_cmonedas + ", volume " + AudioListener.volume + ", shadows " + QualitySettings.shadowDistance + ", time scale " + Time.timeScale);
	}
}
