using System.Linq;
using UnityEngine;
using Xunit;

public class PlataformesTests
{
	static string Camp(string linia, string camp)
	{
		return linia.Split(' ').First(p => p.StartsWith(camp + "=")).Substring(camp.Length + 1);
	}

	[Fact]
	public void TheLevelStartsAfterTheCameraTravel()
	{
		var sortida = Joc.Juga(@"
load ingame_1
show vides3
show uniPunts
show cam
hold LeftArrow
wait 4.3
show cam
wait 2
show protagonista
wait 0.3
show cam
wait 2.5
show secUniTemps
show protagonista");
		Assert.Contains("sprite=guante_con", Joc.Mostres(sortida, "vides3")[0]);
		Assert.Contains("sprite=0_R", Joc.Mostres(sortida, "uniPunts")[0]);
		var cam = Joc.Mostres(sortida, "cam");
		Assert.Equal("12", Camp(cam[0], "size"));
		Assert.InRange(float.Parse(Camp(cam[1], "size")), 11f, 11.9f);
		Assert.Equal("7", Camp(cam[2], "size"));
		Assert.Contains("camFollow.enabled=true", cam[2]);
		var heroi = Joc.Mostres(sortida, "protagonista");
		Assert.Equal("0,-36,0", Camp(heroi[0], "pos"));
		Assert.Equal("2", Camp(Joc.Mostres(sortida, "secUniTemps")[0], "sprite"));
		Assert.StartsWith("-13.7", Camp(heroi[1], "pos"));
	}

	[Fact]
	public void TheHeroWalksClimbsAndJumps()
	{
		var sortida = Joc.Juga(@"
load ingame_1
wait 7
hold RightArrow
wait 3
release RightArrow
show protagonista
show cam
touch protagonista plataforma_00
press Space
wait 0.2
press Space
show protagonista
trigger protagonista plataforma_00
show protagonista
hold LeftArrow
wait 1.5
release LeftArrow
trigger protagonista escala
hold UpArrow
wait 1.3
release UpArrow
untrigger protagonista escala
show camPx
trigger protagonista escala
hold DownArrow
wait 1.3
release DownArrow
untrigger protagonista escala
show gameController");
		var heroi = Joc.Mostres(sortida, "protagonista");
		Assert.Contains("pos=14,-36,0 rot=0,90,0", heroi[0]);
		Assert.Equal("6.699996,-36,-10", Camp(Joc.Mostres(sortida, "cam")[0], "pos"));
		Assert.Single(sortida.Split('\n'), l => l.StartsWith("SALTA"));
		Assert.Contains("isTrigger=true force=0,550,0 perso_controller.saltant=true", heroi[1]);
		Assert.Contains("isTrigger=false force=0,550,0 perso_controller.saltant=false", heroi[2]);
		Assert.Contains("camFollow_px.pujantCam=true", Joc.Mostres(sortida, "camPx")[0]);
		Assert.StartsWith("0,-34.", Camp(Joc.Mostres(sortida, "camPx")[0], "pos"));
		Assert.Contains("gameControl.escalesPujades=1 ", Joc.Mostres(sortida, "gameController")[0]);
	}

	[Fact]
	public void ClimbsCountFromThreeUnitsAndUnlockAtEightAndTwelve()
	{
		Joc.Juga("load ingame_1\nwait 0.1");
		var heroi = GameObject.Find("protagonista").GetComponent<perso_controller>();
		var control = GameObject.Find("gameController").GetComponent<gameControl>();
		heroi.iniciDinsEscala = 0;
		heroi.FiDinsEscala = 2.99;
		heroi.comprovarEscalaPujada();
		Assert.Equal(0, control.escalesPujades);
		heroi.FiDinsEscala = 3;
		var sortida = Joc.Captura(() => { for (int i = 0; i < 12; i++) heroi.comprovarEscalaPujada(); });
		Assert.Equal(12, control.escalesPujades);
		Assert.Contains("ESCALA PUJADA 8\n[MiniJuegos] stat unlock_sin_mirar_abajo 1\n", sortida.Replace("\r", ""));
		Assert.Contains("ESCALA PUJADA 12\n[MiniJuegos] stat unlock_el_escalador 1\n", sortida.Replace("\r", ""));
		Assert.Equal(2, sortida.Split('\n').Count(l => l.StartsWith("[MiniJuegos]")));
	}
}
