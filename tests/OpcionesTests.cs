using UnityEngine;
using Xunit;

public class OpcionesTests : Prueba {

	[Fact]
	public void LasVueltasElegidasSeGuardanYSoloSuSimboloQuedaActivo () {
		Escena("MENU_OPTIONS_RACING");
		Toca("boton_5_vuelta");
		Assert.Equal(5, PlayerPrefs.GetInt("NumeroVueltasCarreras"));
		Assert.True(Visible("simbolo_activo_5_vuelta"));
		Assert.False(Visible("simbolo_activo_3_vuelta"));
		Assert.False(Visible("simbolo_activo_10_vuelta"));
		Assert.Empty(Motor.errores);
	}
}
