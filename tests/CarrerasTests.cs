using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class CarrerasTests : Escenario
{
	[Fact]
	public void J5_LaCarreraSinFinCuentaElTiempo(){
		Hacer("GestorLandia.StartPvp");
		Assert.True(GestorLandia.Jugando && Activo("CHud"));
		Assert.False(Activo("CPlay") || Activo("title") || Activo("MisionBoton"));
		// A 31-second run is expected to report only the first achievement; the next test runs 301
		// seconds and expects both.
		Hacer("wait 31", "GestorLandia.Dead");
		Assert.True(Activo("CGO"));
		Assert.True(Dijo("Social: progress 100 on YOUR_ACHIEVEMENT_ID_1"));
		Assert.False(Dijo("YOUR_ACHIEVEMENT_ID_2"));
	}

	[Fact]
	public void LogroDe300Segundos(){
		Hacer("GestorLandia.StartPvp", "wait 301", "GestorLandia.Dead");
		Assert.True(Dijo("YOUR_ACHIEVEMENT_ID_1") && Dijo("YOUR_ACHIEVEMENT_ID_2"));
	}

	[Fact]
	public void J6_ElModoDificilVaMasRapidoQueLaMision(){
		Hacer("GestorLandia.Empezamos");
		Assert.True(GestorLandia.Jugando && Activo("CHud"));
		Assert.False(Activo("ImagNoPlay"));
		// The camera's travel after 2 s of the hard mode is kept, then a mission run of the same
		// length must have moved but stay at least 0.1 behind it.
		Hacer("wait 2");
		float dificil = O("LaCamara").transform.position.x;
		Hacer("GestorLandia.Reset", "GestorLandia.Misiones", "GestorLandia.EmpezamosMision", "wait 2");
		Assert.InRange(O("LaCamara").transform.position.x, 0.1f, dificil - 0.1f);
	}

	[Fact]
	public void J7_LaMisionCuentaSoloElTipoSorteado(){
		Hacer("GestorLandia.Misiones");
		Assert.True(Activo("CMision") && Activo("MaquinaMision") && Activo("MisionBox"));
		Assert.False(Activo("ImagNoPlay") || Activo("CPlay"));
		Assert.True(Dijo("Analytics: VeoAnuncioPorQuest"));
		Hacer("GestorLandia.EmpezamosMision");
		Assert.True(GestorLandia.Jugando && Activo("CQuest"));
		Assert.False(Activo("MaquinaMision"));
		// One of each enemy is spawned and hit, so exactly one kill matches whichever type Slotx2
		// drew (2, 3 or 4), and the count must be 1.
		Hacer("spawn Creep", "spawn Zombie", "spawn Raptor", "hit Creep", "hit Zombie", "hit Raptor");
		Assert.Equal(1, QuestEvents.CuantosQuestDone);
	}

	[Theory]
	[InlineData("finished", true, false)]
	[InlineData("failed", false, true)]
	[InlineData("skipped", false, false)]
	public void LaEntrada15AMisionesPideUnVideoContandoLosNiveles(string final, bool abre, bool aviso){
		// Fourteen level starts must show no ad. The fifteenth entry, Misiones, must show exactly
		// one, and its outcome decides between the missions screen (finished), the notice (failed)
		// or neither (skipped).
		for(int nivel = 1; nivel <= 14; nivel++) Hacer("GestorLandia.GoDale");
		Assert.False(Dijo("Advertisement"));
		Hacer("ad " + final, "GestorLandia.Misiones");
		Assert.Single(Salida.ToString().Split('\n'), l => l.StartsWith("Advertisement"));
		Assert.Equal(abre, Activo("CMision"));
		Assert.Equal(aviso, Activo("AvisadorQuest"));
		Assert.Equal(15, GestorLandia.contadorAds);
	}

	[Fact]
	public void J8_LaGrabacionPideNivel35(){
		// Level 34 is one short of the required 35, so the notice shows and no run starts; after
		// 3.1 s the notice is expected gone.
		PlayerPrefs.SetInt("LvApto", 34);
		Hacer("GestorLandia.Grabala");
		Assert.Equal("Required Level :\n35 first.", Texto("aviso"));
		Assert.True(Activo("ImagNoPlay"));
		Assert.False(GestorLandia.Jugando);
		Hacer("wait 3.1");
		Assert.False(Activo("ImagNoPlay"));
		PlayerPrefs.SetInt("LvApto", 35);
		PlayerPrefs.SetInt("Recorrido", 12);
		Hacer("GestorLandia.Grabala");
		Assert.True(GestorLandia.Jugando && Activo("everCam"));
		Assert.False(Activo("ImagNoPlay"));
		Hacer("GestorLandia.Dead", "GestorLandia.ShowEvery");
		Assert.True(Dijo("Everyplay: level_name = Quest") && Dijo("Everyplay: recording\n"));
		Assert.True(Dijo("Everyplay: score = 12") && Dijo("Everyplay: sharing modal"));
		Assert.True(Dijo("Everyplay: show /feed/funny-run"));
	}

	[Fact]
	public void J9_LosNivelesEmpiezanDeCeroYSeContinuanUnaVez(){
		Hacer("GestorLandia.LevelMenu");
		Assert.True(Activo("CLevel"));
		Assert.False(Activo("CPlay"));
		// Camera position and light colour are captured before the level. They must change while
		// it plays and come back to the same values after GodaleNext.
		Vector3 camara = O("LaCamara").transform.position;
		Color luz = O("Luces").GetComponent<Light>().color;
		Hacer("GestorLandia.GoDale", "wait 2");
		Assert.True(Activo("CHudLv") && Activo("InstaDeco"));
		Assert.False(Activo("CLevel") || Activo("CHud") || Activo("InstaNorm"));
		Assert.NotEqual(camara, O("LaCamara").transform.position);
		Assert.NotEqual(luz, O("Luces").GetComponent<Light>().color);
		Hacer("GestorLandia.LvEnd", "GestorLandia.GodaleNext");
		Assert.False(Activo("ClvEnd"));
		Assert.Equal(camara, O("LaCamara").transform.position);
		Assert.Equal(luz, O("Luces").GetComponent<Light>().color);
		Assert.Equal("2", PlayerPrefs.GetString("LevelGo"));
		Assert.True(Dijo("Analytics: NivelCompleto Nivel=2"));
		Hacer("GestorLandia.LvDead");
		Assert.True(Activo("CDeadLv") && Activo("Contiad"));
		// A level death offers the continue once; after using it, the next death must no longer
		// show Contiad.
		Hacer("GestorLandia.ContiLv");
		Assert.True(GestorLandia.Jugando && Activo("CHudLv"));
		Hacer("GestorLandia.LvDead");
		Assert.False(Activo("Contiad"));
	}

	[Theory]
	[InlineData("finished")]
	[InlineData("skipped")]
	[InlineData("failed")]
	public void SoloUnVideoTerminadoReviveOContinua(string final){
		bool termina = final == "finished";
		// Only a finished video revives or continues; skipped and failed keep the revive and dead
		// screens and leave no run going.
		Hacer("GestorLandia.StartPvp", "GestorLandia.FirstDead", "ad " + final, "GestorLandia.CamiSet");
		Assert.Equal(!termina, Activo("Rvives"));
		Assert.Equal(termina, Activo("CHud"));
		Hacer("GestorLandia.GoDale", "GestorLandia.LvDead", "GestorLandia.ContiLv");
		Assert.Equal(!termina, Activo("CDeadLv"));
		Assert.Equal(termina, GestorLandia.Jugando);
	}

	[Fact]
	public void J10_MorirYContinuarConMonedas(){
		Monedero.m_cmonedas = 100;
		Hacer("GestorLandia.StartPvp", "GestorLandia.FirstDead");
		Assert.True(Activo("Rvives") && Activo("Cami"));
		Assert.False(Activo("CHud"));
		// The first coin continue costs 100, so 100 coins drop to 0 and the run resumes; the next
		// death offers RESTART instead.
		Hacer("GestorLandia.ContiCoin");
		Assert.Equal(0, Monedero.m_cmonedas);
		Assert.True(GestorLandia.Jugando && Activo("CHud"));
		Assert.False(Activo("Rvives"));
		Hacer("GestorLandia.FirstDead");
		Assert.Equal("RESTART", Texto("context"));
		Assert.Same(Gestor.imgrestart, Gestor.imgConti.sprite);
		Hacer("GestorLandia.Dead");
		Assert.True(Activo("CGO"));
		Assert.False(Activo("Rvives") || GestorLandia.Jugando);
	}

	[Theory]
	[InlineData(300, 0)]
	[InlineData(299, 199)]
	public void ElContinueConMonedasVaUnaVezPorCarreraYDobla(int monedas, int quedan){
		Monedero.m_cmonedas = monedas;
		// The coin continue works once per run and doubles in cost. With 300 coins the first
		// continue leaves 200, a second death in that run goes to game over, and the next run's
		// continue costs 200, leaving 0. With 299 coins the first continue leaves 199, which can't
		// pay 200, so the coins stay and game over shows.
		Hacer("GestorLandia.FirstDead", "GestorLandia.ContiCoin", "GestorLandia.FirstDead", "GestorLandia.ContiCoin");
		Assert.True(Activo("CGO"));
		Assert.Equal(monedas - 100, Monedero.m_cmonedas);
		Hacer("GestorLandia.GoDale", "GestorLandia.FirstDead", "GestorLandia.ContiCoin");
		Assert.Equal(quedan, Monedero.m_cmonedas);
		Assert.Equal(quedan != 0, Activo("CGO"));
	}

	[Fact]
	public void ElVideoDeRevivirVaUnaVezPorEscena(){
		// The revive video is offered once per scene: it is gone on the second death, back after
		// Reset, and not offered when ads are unsupported.
		Hacer("GestorLandia.FirstDead", "GestorLandia.CamiSet", "GestorLandia.FirstDead");
		Assert.False(Activo("Cami"));
		Hacer("GestorLandia.Reset", "GestorLandia.FirstDead");
		Assert.True(Activo("Cami"));
		Advertisement.isSupported = false;
		Hacer("GestorLandia.Reset", "GestorLandia.FirstDead");
		Assert.False(Activo("Cami"));
	}
}
