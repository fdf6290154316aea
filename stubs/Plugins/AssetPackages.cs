// Stand-ins for two Unity asset packages (Prime31 StateKit, DanielLochner's SimpleScrollSnap):
// src/ names them in using lines and calls none of their members, so only the namespaces exist.
namespace Prime31.StateKit { internal static class Namespace { } }
namespace DanielLochner.Assets.SimpleScrollSnap { internal static class Namespace { } }
