// Completes src/Pk2Proto/GameReflection.cs: the descriptor of the original Game.proto is not in the
// repository, so the field stays null; nothing in src reads message descriptors.
namespace Pk2Proto
{
    public static partial class GameReflection
    {
        public static Google.Protobuf.Reflection.FileDescriptor Descriptor { get { return descriptor; } }
    }
}
