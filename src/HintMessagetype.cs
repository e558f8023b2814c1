public enum HintMessagetype {
	Candle, Undo
}
