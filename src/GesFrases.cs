/*
 * Fills nine UI Text labels, once when the component wakes, with the strings Language.Get returns
 * for fixed keys.
 */
using UnityEngine;
using UnityEngine.UI;
#pragma warning disable 0219

public class GesFrases : MonoBehaviour {

	public Text play;
	public Text insane;
	public Text Missio;
	public Text GetExtra;

	public Text infoQue;
	public Text infoShoo;

	public Text compra;
	public Text vervideo;
	public Text contivi;


	/// <summary>
	/// Awake runs before Start, so the labels have their text before the first frame; an unassigned
	/// field throws here and leaves the later labels unset.
	/// </summary>
	void Awake () {
		contivi.text = Language.Get ("CONTIVIDE");
		play.text = Language.Get("PLAY");
		insane.text = Language.Get("INSANE");
		Missio.text = Language.Get("MISIO");
		GetExtra.text = Language.Get("MORE");
		infoQue.text = Language.Get ("INFOQ");
		infoShoo.text = Language.Get ("SHOOTY");
		compra.text = Language.Get ("COMPRA");
		vervideo.text = Language.Get ("VEVIDEO");
	}
	

}
