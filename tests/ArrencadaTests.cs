/*
 * Boots the game with a single show command and checks the GA and MiniJuegos start lines, that
 * Menu_00 opens first, that the menu music plays at full volume, and that fourteen volumes are
 * kept with 0.8 first.
 */
using UnityEngine;
using Xunit;

public class ArrencadaTests
{
	[Fact]
	public void BootKeepsTheSoundsAndOpensTheFirstMenu()
	{
		var sortida = Joc.Juga("show offGameMusic");
		Assert.Contains("[GA] InicioJuego:WebPlayer", sortida);
		Assert.Contains("[MiniJuegos] init YOUR_GAME_ID", sortida);
		Assert.Contains("[scene] Menu_00", sortida);
		Assert.Contains("volume=1 playing=true", Joc.Mostres(sortida, "offGameMusic")[0]);
		var main = GameObject.Find("Main").GetComponent<MainControl>();
		Assert.Equal(0.8f, main.arrVolumes[0]);
		Assert.Equal(14, main.arrVolumes.length);
		Assert.NotNull(GameObject.Find("continuar_bt"));
	}
}
