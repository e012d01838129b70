// Tipos de reglajes de la caja de cambios: los de fórmula 1 y los de rally
public enum TipoReglajes { Formula_1, Rally }
