public enum UXEnvironmentType {
	Christmas, Hanukkah, SeasonGreetings
}
