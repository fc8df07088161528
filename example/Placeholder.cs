public static partial class Scenes
{
    static void Biome() { }
    static void Race() { }
    static void RacePrefabs() { }
    static void BiomePrefabs() { }
}
