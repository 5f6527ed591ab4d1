/*
 * Checks the title menu, settings, pause and scene reload through the Escenario base, which gives
 * each test empty prefs, zeroed counters and a freshly loaded scene. Every test plays actions
 * through Hacer, either a manager method by name or "wait" with seconds, and then reads active
 * flags, label texts, icon colours and engine globals such as timeScale or shadowDistance.
 * Settings tests toggle, call Reset to reload the scene, and then check that the value came back
 * from the saved pref.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenusTests : Escenario
{
	[Fact]
	public void J1_ElInicioMuestraElTitulo(){
		Assert.True(Activo("CPlay") && Activo("title"));
		Assert.False(Activo("CHud") || Activo("CGO") || Activo("CSettings") || Activo("CHudLv") || Activo("CRates"));
		Assert.Equal("SAVE 100", Texto("context"));
		Assert.Equal(30, Application.targetFrameRate);
		Assert.Equal(1f, O("ImagenFade").GetComponent<Image>().alpha);
		// One second of waiting takes the fade image from fully opaque to clear.
		Hacer("wait 1");
		Assert.Equal(0f, O("ImagenFade").GetComponent<Image>().alpha);
	}

	[Theory]
	[InlineData(0, true)]
	[InlineData(1, false)]
	public void PideValorarEnElInicio29MientrasNoValoro(int rateado, bool pide){
		PlayerPrefs.SetInt("Rateado", rateado);
		// The constructor's load is the first start, so the loop's 28 Resets reach start 29, and
		// the rate panel must stay hidden at every earlier start.
		for(int inicio = 2; inicio <= 29; inicio++){
			Assert.False(Activo("CRates"));
			Hacer("GestorLandia.Reset");
		}
		// The panel shows only when Rateado is 0.
		Assert.Equal(pide, Activo("CRates"));
	}

	[Fact]
	public void J2_ElSonidoSeApagaYSeGuarda(){
		// The Reset between the toggle and the checks proves the mute is read back from "Sound"
		// after a reload; 1 means muted and 0 means on.
		Hacer("GestorLandia.ToGleSound", "GestorLandia.Reset");
		Image icono = O("sound").GetComponent<Image>();
		Assert.Equal(0f, AudioListener.volume);
		Assert.Equal(Color.grey, icono.color);
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Hacer("GestorLandia.ToGleSound");
		Assert.Equal(1f, AudioListener.volume);
		Assert.Equal(Color.white, icono.color);
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
	}

	[Fact]
	public void J3_LasSombrasCambianYSeGuardan(){
		// With no saved pref the shadow distance is 40.
		Assert.Equal(40f, QualitySettings.shadowDistance);
		Hacer("GestorLandia.ToGleShadow", "GestorLandia.Reset");
		Assert.Equal(0f, QualitySettings.shadowDistance);
		Assert.Equal(Color.grey, O("shadow").GetComponent<Image>().color);
		Assert.Equal(1, PlayerPrefs.GetInt("Sombras"));
		Hacer("GestorLandia.ToGleShadow");
		Assert.Equal(40f, QualitySettings.shadowDistance);
		Assert.Equal(Color.white, O("shadow").GetComponent<Image>().color);
		Assert.Equal(0, PlayerPrefs.GetInt("Sombras"));
	}

	[Fact]
	public void J4_LaPausaParaElTiempo(){
		Hacer("GestorLandia.StartPvp", "GestorLandia.ShowAviso", "GestorLandia.Pause");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Activo("ImagenPausa") && O("siPAusa").GetComponent<Text>().enabled);
		// The notice hides after 3.1 seconds elsewhere, so still seeing it after 40 seconds shows
		// that its timer stops while time is paused.
		Hacer("wait 40");
		Assert.True(Activo("Avisador"));
		Hacer("GestorLandia.Play");
		Assert.Equal(1f, Time.timeScale);
		// Dead must clear both the pause image and the notice, and dying here must not report the
		// first achievement.
		Hacer("GestorLandia.Pause", "wait 3.1", "GestorLandia.Dead");
		Assert.False(Activo("ImagenPausa") || Activo("Avisador"));
		Assert.False(Dijo("YOUR_ACHIEVEMENT_ID_1"));
	}

	[Fact]
	public void J11_CadaMenuMuestraYEscondeSusPaneles(){
		Color luz = O("Luces").GetComponent<Light>().color;
		Hacer("GestorLandia.ajustes");
		Assert.True(Activo("CSettings"));
		Assert.False(Activo("CPlay"));
		Hacer("GestorLandia.PlaSelec");
		Assert.True(Activo("BoxSelec") && Activo("CCompraS") && Activo("MasterSelec"));
		Assert.False(Activo("LaCamara"));
		// The selection screen changes the light colour, and aEscena must restore the first
		// colour.
		Assert.NotEqual(luz, O("Luces").GetComponent<Light>().color);
		Hacer("GestorLandia.aEscena");
		Assert.True(Activo("CPlay") && Activo("LaCamara"));
		Assert.False(Activo("CSettings") || Activo("CCompraS"));
		Assert.Equal(luz, O("Luces").GetComponent<Light>().color);
		Hacer("GestorLandia.Compras");
		Assert.True(Activo("RCompras"));
		// ShowCrediW toggles, so this first call shows ShoCredi and the second call below hides
		// it.
		Hacer("GestorLandia.CRCompras", "GestorLandia.ShowCrediW");
		Assert.False(Activo("RCompras") || Activo("FondoComra"));
		Assert.True(Activo("ShoCredi"));
		Hacer("GestorLandia.ShowCrediW", "GestorLandia.ShowAviso", "GestorLandia.ShowAvisoQuest");
		Assert.False(Activo("ShoCredi"));
		Assert.True(Activo("Avisador") && Activo("AvisadorQuest"));
		Hacer("wait 3.1");
		Assert.False(Activo("Avisador") || Activo("AvisadorQuest"));
	}

	[Fact]
	public void J14_RecargaLaEscenaYSale(){
		// Reset builds a new manager that GetInstance must return, keeps the coin count, clears
		// Jugando, and leaves Rates at 28 after one reload.
		GestorLandia antes = Gestor;
		Assert.Same(antes, GestorLandia.GetInstance());
		Monedero.m_cmonedas = 7;
		Hacer("GestorLandia.StartPvp", "GestorLandia.Reset");
		Assert.NotSame(antes, Gestor);
		Assert.Same(Gestor, GestorLandia.GetInstance());
		Assert.True(Activo("CPlay"));
		Assert.False(GestorLandia.Jugando);
		Assert.Equal(7, Monedero.m_cmonedas);
		Assert.Equal(28, GestorLandia.Rates);
		bool sale = false;
		Action salir = () => sale = true;
		// The handler is removed right after Exit so later tests don't keep it.
		Application.quitting += salir;
		Hacer("GestorLandia.Exit");
		Application.quitting -= salir;
		Assert.True(sale);
	}
}
