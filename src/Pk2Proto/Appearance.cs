/*
 * Holds one row of an appearance table as a protocol-buffer message: an id, a Part enum value, six
 * string fields and a costume flag. It converts the row to and from the protobuf wire format. A
 * message is read by MergeFrom(CodedInputStream), usually through the static Parser, and written
 * by WriteTo, whose output length CalculateSize must predict byte for byte. Fields at their
 * default value (0, false or empty string) are never written, never hashed and never copied by
 * MergeFrom(Appearance), so these methods and the decoder all share one idea of "default". The
 * nested Gender enum is declared here but used by BaseAppearance, not by this message.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pk2Proto {

  /// <summary>
  /// 외형 테이블 구조
  /// </summary>
  public sealed class Appearance : pb::IMessage<Appearance> {
    /// <summary>
    /// Static and shared; the factory hands each parse a fresh, empty Appearance to fill.
    /// </summary>
    private static readonly pb::MessageParser<Appearance> _parser = new pb::MessageParser<Appearance>(() => new Appearance());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Appearance() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Appearance(Appearance other) : this() {
      // Copy constructor behind Clone. Every field is a value type or an immutable string, so
      // assigning field by field yields an independent copy. A field added to the class must also
      // be added here, or Clone will drop it.
      id_ = other.id_;
      part_ = other.part_;
      model_ = other.model_;
      texture_ = other.texture_;
      animation_ = other.animation_;
      fx_ = other.fx_;
      material_ = other.material_;
      isCostume_ = other.isCostume_;
      icon_ = other.icon_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<Appearance> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 48 is this message's position in the MessageTypes list of the reflection descriptor.
      // If the message order in that descriptor changes, this index must follow, or reflection and
      // ToString will describe the wrong type.
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[48]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Appearance Clone() {
      return new Appearance(this);
    }

    /// <summary>Field number for the "Id" field.</summary>
    public const int IdFieldNumber = 1;
    /// <summary>
    /// Wire field 1, written with tag 8 (1 &lt;&lt; 3 | 0, a varint). Zero counts as unset and is
    /// left off the wire.
    /// </summary>
    private uint id_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    /// <summary>Field number for the "Part" field.</summary>
    public const int PartFieldNumber = 2;
    /// <summary>
    /// Wire field 2, tag 16. The decoder casts any integer into Part, so a number with no named
    /// member still survives a read and write round trip.
    /// </summary>
    private global::Pk2Proto.Part part_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Pk2Proto.Part Part {
      get { return part_; }
      set {
        part_ = value;
      }
    }

    /// <summary>Field number for the "Model" field.</summary>
    public const int ModelFieldNumber = 4;
    /// <summary>
    /// Field numbers jump from 2 to 4 and no field 3 exists, so an incoming tag 26 falls into the
    /// default branch of the decoder and is skipped.
    /// </summary>
    private string model_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Model {
      get { return model_; }
      set {
        // Null is rejected here (ArgumentNullException from ProtoPreconditions), which lets
        // WriteTo, CalculateSize and GetHashCode read Length without a null check; assign "" to
        // clear the field.
        model_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Texture" field.</summary>
    public const int TextureFieldNumber = 5;
    private string texture_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Texture {
      get { return texture_; }
      set {
        texture_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Animation" field.</summary>
    public const int AnimationFieldNumber = 6;
    private string animation_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Animation {
      get { return animation_; }
      set {
        animation_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "fx" field.</summary>
    public const int FxFieldNumber = 7;
    private string fx_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Fx {
      get { return fx_; }
      set {
        fx_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Material" field.</summary>
    public const int MaterialFieldNumber = 8;
    private string material_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Material {
      get { return material_; }
      set {
        material_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "IsCostume" field.</summary>
    public const int IsCostumeFieldNumber = 9;
    /// <summary>
    /// Field 9, tag 72 (9 &lt;&lt; 3 | 0). Only true is ever encoded, since false is the default.
    /// </summary>
    private bool isCostume_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsCostume {
      get { return isCostume_; }
      set {
        isCostume_ = value;
      }
    }

    /// <summary>Field number for the "Icon" field.</summary>
    public const int IconFieldNumber = 10;
    private string icon_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Icon {
      get { return icon_; }
      set {
        icon_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // A null argument, or one that is not an Appearance, becomes null through the as cast, and
      // the typed overload then returns false.
      return Equals(other as Appearance);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(Appearance other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares every field, defaults included, with ordinal string equality, so two messages are
      // equal only when all nine fields match.
      if (Id != other.Id) return false;
      if (Part != other.Part) return false;
      if (Model != other.Model) return false;
      if (Texture != other.Texture) return false;
      if (Animation != other.Animation) return false;
      if (Fx != other.Fx) return false;
      if (Material != other.Material) return false;
      if (IsCostume != other.IsCostume) return false;
      if (Icon != other.Icon) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only non-default fields, which keeps the hash consistent with
      // Equals because a default field adds nothing on either side. Because XOR is used, field
      // order does not affect the result.
      int hash = 1;
      if (Id != 0) hash ^= Id.GetHashCode();
      if (Part != 0) hash ^= Part.GetHashCode();
      if (Model.Length != 0) hash ^= Model.GetHashCode();
      if (Texture.Length != 0) hash ^= Texture.GetHashCode();
      if (Animation.Length != 0) hash ^= Animation.GetHashCode();
      if (Fx.Length != 0) hash ^= Fx.GetHashCode();
      if (Material.Length != 0) hash ^= Material.GetHashCode();
      if (IsCostume != false) hash ^= IsCostume.GetHashCode();
      if (Icon.Length != 0) hash ^= Icon.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Writes fields in ascending field-number order, each as a one-byte tag and then the value.
      // The tag is the field number shifted left 3 bits plus the wire type; for Model, 4 << 3 | 2
      // = 34, where 2 marks a length-prefixed string. An all-default message writes zero bytes.
      if (Id != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(Id);
      }
      if (Part != 0) {
        output.WriteRawTag(16);
        output.WriteEnum((int) Part);
      }
      if (Model.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(Model);
      }
      if (Texture.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(Texture);
      }
      if (Animation.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(Animation);
      }
      if (Fx.Length != 0) {
        output.WriteRawTag(58);
        output.WriteString(Fx);
      }
      if (Material.Length != 0) {
        output.WriteRawTag(66);
        output.WriteString(Material);
      }
      if (IsCostume != false) {
        output.WriteRawTag(72);
        output.WriteBool(IsCostume);
      }
      if (Icon.Length != 0) {
        output.WriteRawTag(82);
        output.WriteString(Icon);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must equal the byte count WriteTo emits. Each present field costs 1 tag byte, because
      // every field number here is below 16, plus its encoded value. For example, Id = 300 needs a
      // 2-byte varint and adds 3, and a 5-character ASCII Model adds 1 + 1 + 5 = 7.
      int size = 0;
      if (Id != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Id);
      }
      if (Part != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Part);
      }
      if (Model.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Model);
      }
      if (Texture.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Texture);
      }
      if (Animation.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Animation);
      }
      if (Fx.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Fx);
      }
      if (Material.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Material);
      }
      if (IsCostume != false) {
        // One tag byte plus the bool, which is always one varint byte.
        size += 1 + 1;
      }
      if (Icon.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Icon);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(Appearance other) {
      // A null source is ignored rather than treated as an error.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so a merge can never reset a field to 0, false or "".
      // For example, merging a source with Id 0 into a target with Id 7 leaves Id at 7.
      if (other.Id != 0) {
        Id = other.Id;
      }
      if (other.Part != 0) {
        Part = other.Part;
      }
      if (other.Model.Length != 0) {
        Model = other.Model;
      }
      if (other.Texture.Length != 0) {
        Texture = other.Texture;
      }
      if (other.Animation.Length != 0) {
        Animation = other.Animation;
      }
      if (other.Fx.Length != 0) {
        Fx = other.Fx;
      }
      if (other.Material.Length != 0) {
        Material = other.Material;
      }
      if (other.IsCostume != false) {
        IsCostume = other.IsCostume;
      }
      if (other.Icon.Length != 0) {
        Icon = other.Icon;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or of the current length limit, which ends the
      // loop. A field seen twice is simply reassigned, so its last occurrence wins.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not listed, including a known field number with an unexpected wire type, is
            // consumed and discarded; nothing is kept for re-serialization.
            input.SkipLastField();
            break;
          case 8: {
            Id = input.ReadUInt32();
            break;
          }
          case 16: {
            // Assigns the backing field instead of going through Part; that setter does no checks,
            // so the effect is the same.
            part_ = (global::Pk2Proto.Part) input.ReadEnum();
            break;
          }
          case 34: {
            Model = input.ReadString();
            break;
          }
          case 42: {
            Texture = input.ReadString();
            break;
          }
          case 50: {
            Animation = input.ReadString();
            break;
          }
          case 58: {
            Fx = input.ReadString();
            break;
          }
          case 66: {
            Material = input.ReadString();
            break;
          }
          case 72: {
            IsCostume = input.ReadBool();
            break;
          }
          case 82: {
            Icon = input.ReadString();
            break;
          }
        }
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the Appearance message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static class Types {
      /// <summary>
      /// 남자/여자/공용
      /// </summary>
      public enum Gender {
        /// <summary>
        /// Female is 0, the default, so a message whose Gender is Female carries no bytes for that
        /// field, and a missing field reads back as Female.
        /// </summary>
        [pbr::OriginalName("Female")] Female = 0,
        [pbr::OriginalName("Male")] Male = 1,
        [pbr::OriginalName("Common")] Common = 2,
      }

    }
    #endregion

  }
}

#endregion
