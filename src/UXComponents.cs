public enum UXComponents {
	Candle1
}
