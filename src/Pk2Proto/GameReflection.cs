/*
 * A static partial class holding protobuf reflection data; its only member here is one private
 * file descriptor, and warning suppression covers the generated code.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pk2Proto {

  /// <summary>Holder for reflection information generated from Game.proto</summary>
  public static partial class GameReflection {

    #region Descriptor
      /// <summary>
      /// Static, so one descriptor is shared by every use of the class, and private, so only
      /// members of this partial class can reach it.
      /// </summary>
      private static pbr::FileDescriptor descriptor;
    #endregion
  }
}
#endregion Designer generated code
