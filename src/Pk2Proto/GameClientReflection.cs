/*
 * Builds the protobuf file descriptor for a set of game messages and two enums once, in a static
 * constructor, and exposes it through Descriptor. The embedded base64 text is decoded into
 * serialized descriptor bytes. Those bytes are linked against two dependency descriptors and bound
 * to the generated CLR types, so reflection, parsing and JSON formatting of those messages can
 * find their classes. After the constructor finishes, the class holds no state that changes.
 */
using Google.Protobuf.Reflection;
using Google.Protobuf.WellKnownTypes;
using pbr = global::Google.Protobuf.Reflection;
namespace Pk2Proto {
	public static class GameClientReflection {
		/// <summary>
		/// Set once by the static constructor, which the runtime runs before Descriptor is first
		/// read, so callers do not see it unset unless that construction throws.
		/// </summary>
		private static pbr::FileDescriptor descriptor;
		static GameClientReflection() {
			// The serialized descriptor is split into string chunks only for source layout. Concat
			// rejoins them before decoding, so any edit to a chunk changes the bytes
			// FromGeneratedCode parses.
			byte[] descriptorData = global::System.Convert.FromBase64String(
				string.Concat(
					"ChBnYW1lQ2xpZW50LnByb3RvEghwazJwcm90bxoZZ29vZ2xlL3Byb3RvYnVm",
					"L2FueS5wcm90bxoTbWVzc2FnZWRlZmluZS5wcm90byJVChRCYWxsQ29sbGlk",
					"ZUluc2lkZU1zZxIcCgN3aG8YASABKA4yDy5wazJwcm90by5FdHlwZRINCgV3",
					"aGVyZRgCIAEoCRIQCghIaXRQb2ludBgDIAMoAiJEChJCYWxsQ29sbGlkZUVk",
					"Z2VNc2cSHAoDd2hvGAEgASgOMg8ucGsycHJvdG8uRXR5cGUSEAoISGl0UG9p",
					"bnQYAiADKAIiEAoOU2hvb3RlcldhaXRNc2ciEAoOQmFsbFNob290ZWRNc2ci",
					"EAoOQ2xvc2VUb0dvYWxNc2ciEgoQS2VlcGVyUmVzZXRlZE1zZyIkChJTaG9v",
					"dGVyU3RhcnRSdW5Nc2cSDgoGcmVwbGF5GAEgASgIIhMKEVNob290ZXJXYWl0",
					"aW5nTXNnIh8KC0JhbGxHb2FsTXNnEhAKCEhpdFBvaW50GAEgAygCIhYKFFJl",
					"Y2lldmVQbGF5ZXJwcm9maWxlIqYBCg5DbGllbnRJbm5lck1zZxIyCgVwYXJh",
					"cxgBIAMoCzIjLnBrMnByb3RvLkNsaWVudElubmVyTXNnLlBhcmFzRW50cnkS",
					"HAoGb3Bjb2RlGAIgASgOMgwuT1BDT0RFX0dBTUUaQgoKUGFyYXNFbnRyeRIL",
					"CgNrZXkYASABKAkSIwoFdmFsdWUYAiABKAsyFC5nb29nbGUucHJvdG9idWYu",
					"QW55OgI4ASrQAwoFRXR5cGUSCAoETk9ORRAAEgcKA0FsbBABEgkKBUNvdXJ0",
					"EAISCAoEQmFsbBADEggKBEdvYWwQBBIMCghNeVBsYXllchAFEg0KCU9wcFBs",
					"YXllchAGEg8KC1BsYXllcldhbGwxEAcSDwoLUGxheWVyV2FsbDIQCBIPCgtQ",
					"bGF5ZXJXYWxsMxAJEg8KC1BsYXllcldhbGw0EAoSDwoLUGxheWVyV2FsbDUQ",
					"CxINCglUaHJvd0l0ZW0QDBISCg5NeXBsYXllclRvbWF0bxANEggKBEZhbjEQ",
					"DhIICgRGYW4yEA8SEwoPT3BwcGxheWVyVG9tYXRvEBASCQoFVm90ZXgQERIN",
					"CglTdHJlYWtlcjEQEhINCglTdHJlYWtlcjIQExINCglTdHJlYWtlcjMQFBIN",
					"CglTdHJlYWtlcjQQFRINCglTdHJlYWtlcjUQFhIJCgVDaGFpbhAXEgwKCEZh",
					"a2VCYWxsEBgSDQoJRmFrZUJhbGwxEBkSDQoJRmFrZUJhbGwyEBoSDQoJRmFr",
					"ZUJhbGwzEBsSDQoJRmFrZUJhbGw0EBwSDQoJRmFrZUJhbGw1EB0SEQoNQ29s",
					"bGlkZXJNb2RlbBAeEgoKBkhhbW1lchAfKkIKB1RlY0FyZWESCAoETGVmdBAA",
					"EgsKB0xlZnRUb3AQARIHCgNUb3AQAhIMCghSaWdodFRvcBADEgkKBVJpZ2h0",
					"EARCAkgDYgZwcm90bzM="));
			// Dependencies are passed as already-built descriptors, and reading their Descriptor
			// properties runs their own static setup first. The CLR type info lists the enums
			// Etype and TecArea, then one entry per message in descriptor order, each with its
			// parser and property names in field order. A mismatch in order or count binds the
			// wrong class or property to a descriptor entry. The final null entry leaves that
			// message position with no CLR class bound.
			descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
				new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.AnyReflection.Descriptor, global::MessagedefineReflection.Descriptor, },
				new pbr::GeneratedClrTypeInfo(new[] {typeof(global::Pk2Proto.Etype), typeof(global::Pk2Proto.TecArea), }, new pbr::GeneratedClrTypeInfo[] {
					new pbr::GeneratedClrTypeInfo(typeof(global::Pk2Proto.BallCollideInsideMsg), global::Pk2Proto.BallCollideInsideMsg.Parser, new[]{ "Who", "Where", "HitPoint" }, null, null, null),
					new pbr::GeneratedClrTypeInfo(typeof(global::Pk2Proto.BallCollideEdgeMsg), global::Pk2Proto.BallCollideEdgeMsg.Parser, new[]{ "Who", "HitPoint" }, null, null, null),
					new pbr::GeneratedClrTypeInfo(typeof(global::Pk2Proto.ShooterWaitMsg), global::Pk2Proto.ShooterWaitMsg.Parser, null, null, null, null),
					new pbr::GeneratedClrTypeInfo(typeof(global::Pk2Proto.BallShootedMsg), global::Pk2Proto.BallShootedMsg.Parser, null, null, null, null),
					new pbr::GeneratedClrTypeInfo(typeof(global::Pk2Proto.CloseToGoalMsg), global::Pk2Proto.CloseToGoalMsg.Parser, null, null, null, null),
					new pbr::GeneratedClrTypeInfo(typeof(global::Pk2Proto.KeeperResetedMsg), global::Pk2Proto.KeeperResetedMsg.Parser, null, null, null, null),
					new pbr::GeneratedClrTypeInfo(typeof(global::Pk2Proto.ShooterStartRunMsg), global::Pk2Proto.ShooterStartRunMsg.Parser, new[]{ "Replay" }, null, null, null),
					new pbr::GeneratedClrTypeInfo(typeof(global::Pk2Proto.ShooterWaitingMsg), global::Pk2Proto.ShooterWaitingMsg.Parser, null, null, null, null),
					new pbr::GeneratedClrTypeInfo(typeof(global::Pk2Proto.BallGoalMsg), global::Pk2Proto.BallGoalMsg.Parser, new[]{ "HitPoint" }, null, null, null),
					new pbr::GeneratedClrTypeInfo(typeof(global::Pk2Proto.RecievePlayerprofile), global::Pk2Proto.RecievePlayerprofile.Parser, null, null, null, null),
					null
				}));
		}
		/// <summary>
		/// Returns the single instance built in the static constructor, so repeated reads share one
		/// descriptor object.
		/// </summary>
		public static pbr::FileDescriptor Descriptor { get { return descriptor; } }
	}
}
