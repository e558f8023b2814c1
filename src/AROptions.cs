public enum AROptions {
	Hint
}
