// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement): only the
// members that the game's scripts call, plus Engine, the part of Unity that runs a scene: it sends the
// messages Awake, OnEnable, Start, Update and OnDestroy by name, steps coroutines and moves rigidbodies
// each frame. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>The host builds the named scene: it creates its objects and sets their fields.</summary>
		public static Action<string> Builder;
		public static readonly List<GameObject> Objects = new List<GameObject>();
		static readonly List<Rutina> rutinas = new List<Rutina>();
		static bool construyendo;

		class Rutina { public IEnumerator paso; public float espera; public bool finDeFrame; }

		public static void Load(string escena){
			foreach(GameObject go in Objects.ToList()){
				go.destruido = true;
				if(go.despierto) foreach(MonoBehaviour b in go.Scripts()) Send(b, "OnDestroy");
			}
			Objects.Clear();
			rutinas.Clear();
			construyendo = true;
			Builder(escena);
			construyendo = false;
			foreach(GameObject go in Objects.ToList())
				if(go.activeSelf && !go.despierto) Activar(go);
			Iniciar();
		}

		internal static void Activar(GameObject go){
			if(construyendo) return;
			bool primera = !go.despierto;
			go.despierto = true;
			foreach(MonoBehaviour b in go.Scripts()){
				if(primera) Send(b, "Awake");
				if(b.enabled) Send(b, "OnEnable");
			}
		}

		static List<MonoBehaviour> Activos(){
			return Objects.Where(o => o.activeSelf).SelectMany(o => o.Scripts()).Where(b => b.enabled).ToList();
		}

		static void Iniciar(){
			foreach(MonoBehaviour b in Activos().Where(b => !b.iniciado)){
				b.iniciado = true;
				Send(b, "Start");
			}
		}

		/// <summary>One frame of segundos of real time: Start, Update, physics, then the coroutines.</summary>
		public static void Frame(float segundos){
			Time.deltaTime = segundos * Time.timeScale;
			List<Rutina> esperando = rutinas.ToList();
			Iniciar();
			foreach(MonoBehaviour b in Activos()) Send(b, "Update");
			// Bodies move after Update here, by velocity alone, whereas Unity runs its physics
			// step before Update.
			foreach(Rigidbody r in Objects.Where(o => o.activeSelf).Select(o => o.GetComponent<Rigidbody>()).Where(r => r != null))
				r.transform.position = r.transform.position + r.velocity * Time.deltaTime;
			foreach(Rutina r in esperando.Where(r => !r.finDeFrame)){
				r.espera -= Time.deltaTime;
				if(r.espera <= 0f) Avanzar(r);
			}
			foreach(Rutina r in rutinas.Where(r => r.finDeFrame).ToList()) Avanzar(r);
		}

		internal static void Correr(IEnumerator paso){
			Avanzar(new Rutina { paso = paso });
		}

		static void Avanzar(Rutina r){
			rutinas.Remove(r);
			if(!r.paso.MoveNext()) return;
			WaitForSeconds espera = r.paso.Current as WaitForSeconds;
			r.espera = espera == null ? 0f : espera.segundos;
			r.finDeFrame = r.paso.Current is WaitForEndOfFrame;
			rutinas.Add(r);
		}

		/// <summary>Calls the method of that name on the script, as Unity sends a message; an exception is logged.</summary>
		public static void Send(Component c, string mensaje, params object[] args){
			MethodInfo m = c.GetType().GetMethod(mensaje, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try{
				m?.Invoke(c, args);
			}catch(TargetInvocationException e){
				Debug.LogError(e.InnerException.ToString());
			}
		}
	}

	public class GameObject
	{
		public string name;
		public string tag = "Untagged";
		public bool activeSelf = true;
		public readonly Transform transform;
		internal bool despierto, destruido;
		readonly List<Component> componentes = new List<Component>();

		public GameObject(string name){
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.Objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new(){
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type tipo){
			Component c = (Component)Activator.CreateInstance(tipo);
			c.gameObject = this;
			componentes.Add(c);
			return c;
		}

		public T GetComponent<T>(){
			return componentes.OfType<T>().FirstOrDefault();
		}

		internal List<MonoBehaviour> Scripts(){
			return componentes.OfType<MonoBehaviour>().ToList();
		}

		/// <summary>
		/// Turning an object off sends no OnDisable and stops none of its coroutines, both of which
		/// Unity does; only turning it on reaches Engine.Activar.
		/// </summary>
		public void SetActive(bool valor){
			bool antes = activeSelf;
			activeSelf = valor;
			if(valor && !antes) Engine.Activar(this);
		}

		/// <summary>Finds an active object by name.</summary>
		public static GameObject Find(string nombre){
			return Engine.Objects.FirstOrDefault(o => o.activeSelf && o.name == nombre);
		}

		/// <summary>
		/// A message that no script answers is dropped silently, whereas Unity's SendMessage logs
		/// an error by default.
		/// </summary>
		public void SendMessage(string mensaje, object valor){
			foreach(MonoBehaviour b in Scripts()) Engine.Send(b, mensaje, valor);
		}
	}

	public class Component
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>(){ return gameObject.GetComponent<T>(); }

		public static T FindObjectOfType<T>(){
			return Engine.Objects.Where(o => o.activeSelf).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
		}

		/// <summary>As in Unity, a component of an unloaded scene, or one made with new, equals null.</summary>
		public static bool operator ==(Component a, Component b){ return Vivo(a) || Vivo(b) ? ReferenceEquals(a, b) : true; }
		public static bool operator !=(Component a, Component b){ return !(a == b); }
		public override bool Equals(object o){ return ReferenceEquals(this, o); }
		public override int GetHashCode(){ return base.GetHashCode(); }
		static bool Vivo(Component c){ return !ReferenceEquals(c, null) && c.gameObject != null && !c.gameObject.destruido; }
	}

	public class Transform : Component { public Vector3 position; }

	public class Behaviour : Component { public bool enabled = true; }

	public class MonoBehaviour : Behaviour
	{
		internal bool iniciado;

		/// <summary>
		/// Returns nothing here, whereas Unity returns a Coroutine that StopCoroutine can take.
		/// </summary>
		public void StartCoroutine(IEnumerator rutina){ Engine.Correr(rutina); }

		public static void print(object mensaje){ Console.WriteLine(mensaje); }
	}

	public class Light : Component { public Color color = Color.white; }

	public class Collider : Component { }

	/// <summary>
	/// There is no mass, gravity, drag or collision, and velocity changes only through AddForce,
	/// whereas a Unity Rigidbody falls under gravity by default.
	/// </summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;

		/// <summary>A force on a body of mass 1 over one frame.</summary>
		public void AddForce(Vector3 fuerza){ velocity = velocity + fuerza * Time.deltaTime; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z){ this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
		public static Vector3 right { get { return new Vector3(1f, 0f, 0f); } }
		public static Vector3 operator -(Vector3 v){ return v * -1f; }
		public static Vector3 operator *(Vector3 v, float f){ return new Vector3(v.x * f, v.y * f, v.z * f); }
		public static Vector3 operator +(Vector3 a, Vector3 b){ return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public override string ToString(){ return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a){ this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color grey { get { return new Color(0.5f, 0.5f, 0.5f, 1f); } }
		public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }
		public static Color Lerp(Color a, Color b, float t){
			t = Math.Clamp(t, 0f, 1f);
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}
		public override string ToString(){ return "RGBA(" + r.ToString("0.00") + ", " + g.ToString("0.00") + ", " + b.ToString("0.00") + ", " + a.ToString("0.00") + ")"; }
	}

	/// <summary>
	/// The arguments are dropped and the struct holds nothing, unlike Unity's Rect, which keeps its
	/// position and size.
	/// </summary>
	public struct Rect { public Rect(float x, float y, float width, float height){ } }

	public class Sprite { }

	/// <summary>There is no frame buffer here, so a texture reads nothing.</summary>
	public class Texture2D
	{
		public Texture2D(int width, int height){ }
		public void ReadPixels(Rect origen, int x, int y){ }
		public void Apply(){ }
	}

	public static class Random
	{
		static readonly System.Random generador = new System.Random();
		public static int Range(int min, int max){ return generador.Next(min, max); }
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1f;
	}

	/// <summary>Kept in PlayerPrefs.txt in the working folder, a key=value line each.</summary>
	public static class PlayerPrefs
	{
		const string Archivo = "PlayerPrefs.txt";
		static Dictionary<string, string> datos;

		static Dictionary<string, string> Datos(){
			if(datos == null){
				datos = new Dictionary<string, string>();
				if(File.Exists(Archivo))
					foreach(string linea in File.ReadAllLines(Archivo))
						datos[linea.Substring(0, linea.IndexOf('='))] = linea.Substring(linea.IndexOf('=') + 1);
			}
			return datos;
		}

		public static int GetInt(string clave){
			int valor;
			return int.TryParse(GetString(clave), out valor) ? valor : 0;
		}

		public static string GetString(string clave, string defaultValue = ""){
			string valor;
			return Datos().TryGetValue(clave, out valor) ? valor : defaultValue;
		}

		public static void SetInt(string clave, int valor){ SetString(clave, valor.ToString()); }

		public static void SetString(string clave, string valor){
			Datos()[clave] = valor;
			// Each change is written to the file at once, whereas Unity writes PlayerPrefs to disk
			// on PlayerPrefs.Save or on quitting.
			Guardar();
		}

		public static void DeleteAll(){
			Datos().Clear();
			Guardar();
		}

		static void Guardar(){ File.WriteAllLines(Archivo, datos.Select(p => p.Key + "=" + p.Value)); }
	}

	public static class Application
	{
		public static int targetFrameRate = -1;
		/// <summary>Raised by Quit; the host ends the program.</summary>
		public static event Action quitting;
		public static void OpenURL(string url){ Console.WriteLine("Application: open " + url); }
		public static void Quit(){
			Console.WriteLine("Application: quit");
			quitting?.Invoke();
		}
	}

	public static class Screen
	{
		public static int sleepTimeout;
		/// <summary>
		/// Fixed at 1280 by 720, whereas Unity reports the size of the actual screen or window.
		/// </summary>
		public static int width = 1280, height = 720;
	}

	public static class SleepTimeout { public const int NeverSleep = -1; }

	public static class QualitySettings { public static float shadowDistance = 40f; }

	public static class AudioListener { public static float volume = 1f; }

	public static class RenderSettings { public static Color ambientSkyColor; }

	public static class Debug
	{
		public static void Log(object mensaje){ Console.WriteLine(mensaje); }
		public static void LogError(object mensaje){ Console.WriteLine("Error: " + mensaje); }
	}

	/// <summary>The platform's achievements.</summary>
	public static class Social
	{
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback){
			Console.WriteLine("Social: progress " + progress + " on " + achievementID);
			callback(true);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float segundos;
		public WaitForSeconds(float seconds){ segundos = seconds; }
	}

	public class WaitForEndOfFrame { }

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class HeaderAttribute : Attribute { public HeaderAttribute(string header){ } }

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class SpaceAttribute : Attribute { public SpaceAttribute(float height){ } }
}

namespace UnityEngine.UI
{
	public class Text : Behaviour { public string text = ""; }

	public class Image : Behaviour
	{
		public Color color = Color.white;
		public Sprite sprite;
		/// <summary>The alpha that the last CrossFadeAlpha fades to; there is no renderer to tween it.</summary>
		public float alpha = 1f;
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale){ this.alpha = alpha; }
	}

	public class Button : Behaviour { }
}

namespace UnityEngine.SceneManagement
{
	/// <summary>
	/// LoadScene finishes within the call here, building and starting the new scene at once,
	/// whereas Unity's completes on the next frame.
	/// </summary>
	public static class SceneManager
	{
		/// <summary>Drops the scene's objects and has the host build the named scene; statics keep their values.</summary>
		public static void LoadScene(string sceneName){ Engine.Load(sceneName); }
	}
}
