// Stand-in for the Unity engine: the player and the tests reach the stand-in's internals (PlayerPrefs' contents).
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Player")]
[assembly: InternalsVisibleTo("Eltaro.Tests")]
