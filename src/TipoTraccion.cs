// Ruedas a las que el motor del coche aplica su fuerza
public enum TipoTraccion { Delantera, Trasera, Total }
