/*
 * Checks sharing, the store promo, rewarded ads, enemy drops, localized labels and push tags by
 * reading what the service stubs print to the captured console, along with the prefs and counters
 * these calls change.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class ServiciosTests : Escenario
{
	[Fact]
	public void J12_CompartirCuentaLasVeces(){
		int veces = GestorLandia.shareveces;
		// The short wait lets the share finish, and the analytics count must be one more than
		// before.
		Hacer("GestorLandia.Share", "wait 0.1");
		Assert.True(Dijo("Share: screenshot \"I'm the BEST\" \"You won't beat me\""));
		Assert.True(Dijo("Analytics: Share Shareveces=" + (veces + 1)));
	}

	[Fact]
	public void J13_LaPromoDa200UnaSolaVez(){
		Hacer("GestorLandia.ShowShoty");
		Assert.True(Activo("backShoot"));
		// Two GotoShoty calls open the store twice but grant the 200 coins only once.
		Hacer("GestorLandia.GotoShoty", "GestorLandia.GotoShoty", "GestorLandia.CloShoy", "wait 0.1");
		Assert.False(Activo("backShoot"));
		Assert.Equal(2, Regex.Matches(Salida.ToString(), "Application: open https://play.google.com/").Count);
		Assert.Equal(200, Monedero.m_cmonedas);
		Assert.Equal(200, PlayerPrefs.GetInt("Perras"));
	}

	[Theory]
	[InlineData("finished")]
	[InlineData("skipped")]
	[InlineData("failed")]
	[InlineData("none")]
	public void J15_MonedasPorUnVideoTerminado(string final){
		// "ad" sets the result of the next video; only finished pays 40 to 79 coins and saves them
		// to "Perras", and failed or none shows a notice that hides after 3.1 seconds.
		Hacer("ad " + final, "BaseAds.ShowRewardedAd");
		if(final == "finished") Assert.InRange(Monedero.m_cmonedas, 40, 79);
		else Assert.Equal(0, Monedero.m_cmonedas);
		Assert.Equal(Monedero.m_cmonedas, PlayerPrefs.GetInt("Perras"));
		Assert.Equal(final == "finished", Dijo("Analytics: ComproCoin ComproAds="));
		Assert.Equal(final == "failed" || final == "none", Activo("Aviso"));
		Hacer("wait 3.1");
		Assert.False(Activo("Aviso"));
	}

	[Fact]
	public void J16_ElEnemigoAvanzaYSueltaMonedaOPoder(){
		int creeps = ContadorDead.cuantosCreeps;
		Hacer("spawn Creep", "wait 2");
		Vector3 posicion = GameObject.Find("Creep").transform.position;
		// After two seconds the creep has moved below x 20 while y and z stay fixed.
		Assert.True(posicion.x < 20f && posicion.y == 26.8f && posicion.z == -46.6f);
		Hacer("hit Creep");
		Assert.NotNull(GameObject.Find("Chispas"));
		// The XOR means exactly one drop appears, a coin or a power-up.
		Assert.True(GameObject.Find("Moneda") == null ^ GameObject.Find("DisparoUp") == null);
		Assert.Equal(creeps + 1, ContadorDead.cuantosCreeps);
		// Quest mode is off, as the base sets it, so the kill completes no quest.
		Assert.Equal(0, QuestEvents.CuantosQuestDone);
	}

	[Fact]
	public void J17_CadaEtiquetaTieneSuTexto(){
		string[,] etiquetas = { { "contivi", "CONTIVIDE" }, { "play", "PLAY" }, { "insane", "INSANE" }, { "Missio", "MISIO" },
			{ "GetExtra", "MORE" }, { "infoQue", "INFOQ" }, { "infoShoo", "SHOOTY" }, { "compra", "COMPRA" }, { "vervideo", "VEVIDEO" } };
		for(int i = 0; i < etiquetas.GetLength(0); i++){
			Assert.NotEmpty(Texto(etiquetas[i, 0]));
			Assert.Equal(Language.Get(etiquetas[i, 1]), Texto(etiquetas[i, 0]));
		}
	}

	[Fact]
	public void J18_EtiquetasPushDeLoGuardado(){
		PlayerPrefs.SetInt("Perras", 55);
		PlayerPrefs.SetInt("Maricas", 9);
		PlayerPrefs.SetString("MiPiel", "Ninja");
		// Reset reloads the scene so the saved prefs become push tags, and "push Hola" must print
		// the message.
		Hacer("GestorLandia.Reset", "push Hola");
		Assert.True(Dijo("OneSignal: tag DineroActual = 55") && Dijo("OneSignal: tag Puntuacion = 9"));
		Assert.True(Dijo("OneSignal: tag MiPiel = Ninja") && Dijo("OneSignal: tag AnunxCoin = " + GestorLandia.comproAds));
		Assert.True(Dijo("Hola\n"));
	}
}
