public static partial class Scenes
{
    static void Biome() { }
    static void BiomePrefabs() { }
}
