/*
 * Carries seven uint32 selections for skin color, hair decoration, eyes, eye decoration, mouth,
 * beard and face tattoo as a protocol-buffer message. The class is tagged with a MessageId
 * attribute naming OPCODE_GAME.OpMyUsingAppearance. MergeFrom(CodedInputStream) or the static
 * Parser decodes it, and WriteTo encodes it, with CalculateSize giving the exact length first. A
 * value of 0 counts as unset in every method: it is not written, not hashed and not copied by
 * MergeFrom(UsingBaseAppearance).
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pk2Proto {

  /// <summary>
  /// 사용중인 베이스 외형
  /// </summary>
  [global::echoserver.Attributes.MessageId(OPCODE_GAME.OpMyUsingAppearance)]
  public sealed class UsingBaseAppearance : pb::IMessage<UsingBaseAppearance> {
    /// <summary>
    /// Static and shared; every parse fills a newly constructed, empty instance.
    /// </summary>
    private static readonly pb::MessageParser<UsingBaseAppearance> _parser = new pb::MessageParser<UsingBaseAppearance>(() => new UsingBaseAppearance());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public UsingBaseAppearance() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public UsingBaseAppearance(UsingBaseAppearance other) : this() {
      // Backs Clone. All seven fields are plain uint values, so the copy shares nothing with the
      // source; a new field must be listed here as well.
      skinColor_ = other.skinColor_;
      hairDecorate_ = other.hairDecorate_;
      eyes_ = other.eyes_;
      eyesDecorate_ = other.eyesDecorate_;
      mouth_ = other.mouth_;
      beard_ = other.beard_;
      faceTattoo_ = other.faceTattoo_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<UsingBaseAppearance> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 49 is this message's position in the reflection descriptor's MessageTypes list and
      // has to move if that order changes.
      get { return global::Pk2Proto.GameReflection.Descriptor.MessageTypes[49]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public UsingBaseAppearance Clone() {
      return new UsingBaseAppearance(this);
    }

    /// <summary>Field number for the "SkinColor" field.</summary>
    public const int SkinColorFieldNumber = 1;
    /// <summary>
    /// Every field here is a uint32 varint whose tag is its field number shifted left 3 bits,
    /// running 8, 16, … 56. Because 0 is the unset value, an explicit 0 for any slot cannot be told
    /// apart from an absent one.
    /// </summary>
    private uint skinColor_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint SkinColor {
      get { return skinColor_; }
      set {
        skinColor_ = value;
      }
    }

    /// <summary>Field number for the "HairDecorate" field.</summary>
    public const int HairDecorateFieldNumber = 2;
    private uint hairDecorate_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint HairDecorate {
      get { return hairDecorate_; }
      set {
        hairDecorate_ = value;
      }
    }

    /// <summary>Field number for the "Eyes" field.</summary>
    public const int EyesFieldNumber = 3;
    private uint eyes_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint Eyes {
      get { return eyes_; }
      set {
        eyes_ = value;
      }
    }

    /// <summary>Field number for the "EyesDecorate" field.</summary>
    public const int EyesDecorateFieldNumber = 4;
    private uint eyesDecorate_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint EyesDecorate {
      get { return eyesDecorate_; }
      set {
        eyesDecorate_ = value;
      }
    }

    /// <summary>Field number for the "Mouth" field.</summary>
    public const int MouthFieldNumber = 5;
    private uint mouth_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint Mouth {
      get { return mouth_; }
      set {
        mouth_ = value;
      }
    }

    /// <summary>Field number for the "Beard" field.</summary>
    public const int BeardFieldNumber = 6;
    private uint beard_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint Beard {
      get { return beard_; }
      set {
        beard_ = value;
      }
    }

    /// <summary>Field number for the "FaceTattoo" field.</summary>
    public const int FaceTattooFieldNumber = 7;
    private uint faceTattoo_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint FaceTattoo {
      get { return faceTattoo_; }
      set {
        faceTattoo_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // Returns false for null or for any object that is not a UsingBaseAppearance.
      return Equals(other as UsingBaseAppearance);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(UsingBaseAppearance other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // All seven values must match for equality; zero fields are compared like any other.
      if (SkinColor != other.SkinColor) return false;
      if (HairDecorate != other.HairDecorate) return false;
      if (Eyes != other.Eyes) return false;
      if (EyesDecorate != other.EyesDecorate) return false;
      if (Mouth != other.Mouth) return false;
      if (Beard != other.Beard) return false;
      if (FaceTattoo != other.FaceTattoo) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Seeds with 1 and XORs in only non-zero fields, which matches Equals because a zero field
      // contributes nothing.
      int hash = 1;
      if (SkinColor != 0) hash ^= SkinColor.GetHashCode();
      if (HairDecorate != 0) hash ^= HairDecorate.GetHashCode();
      if (Eyes != 0) hash ^= Eyes.GetHashCode();
      if (EyesDecorate != 0) hash ^= EyesDecorate.GetHashCode();
      if (Mouth != 0) hash ^= Mouth.GetHashCode();
      if (Beard != 0) hash ^= Beard.GetHashCode();
      if (FaceTattoo != 0) hash ^= FaceTattoo.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Emits fields in ascending field-number order, each as a single tag byte and a varint. A
      // message with all seven fields at 0 writes nothing.
      if (SkinColor != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(SkinColor);
      }
      if (HairDecorate != 0) {
        output.WriteRawTag(16);
        output.WriteUInt32(HairDecorate);
      }
      if (Eyes != 0) {
        output.WriteRawTag(24);
        output.WriteUInt32(Eyes);
      }
      if (EyesDecorate != 0) {
        output.WriteRawTag(32);
        output.WriteUInt32(EyesDecorate);
      }
      if (Mouth != 0) {
        output.WriteRawTag(40);
        output.WriteUInt32(Mouth);
      }
      if (Beard != 0) {
        output.WriteRawTag(48);
        output.WriteUInt32(Beard);
      }
      if (FaceTattoo != 0) {
        output.WriteRawTag(56);
        output.WriteUInt32(FaceTattoo);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must match WriteTo. Each non-zero field costs 1 tag byte plus a varint of 1 to 5 bytes.
      // For example, SkinColor 200 needs 2 varint bytes and adds 3, and seven fields at
      // uint.MaxValue reach the maximum of 7 × 6 = 42 bytes.
      int size = 0;
      if (SkinColor != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(SkinColor);
      }
      if (HairDecorate != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(HairDecorate);
      }
      if (Eyes != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Eyes);
      }
      if (EyesDecorate != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(EyesDecorate);
      }
      if (Mouth != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Mouth);
      }
      if (Beard != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Beard);
      }
      if (FaceTattoo != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(FaceTattoo);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(UsingBaseAppearance other) {
      // Merging from null is a no-op.
      if (other == null) {
        return;
      }
      // Only non-zero source values overwrite. For example, merging a source with Eyes 0 into a
      // target with Eyes 12 keeps 12, so a slot can never be cleared by merging.
      if (other.SkinColor != 0) {
        SkinColor = other.SkinColor;
      }
      if (other.HairDecorate != 0) {
        HairDecorate = other.HairDecorate;
      }
      if (other.Eyes != 0) {
        Eyes = other.Eyes;
      }
      if (other.EyesDecorate != 0) {
        EyesDecorate = other.EyesDecorate;
      }
      if (other.Mouth != 0) {
        Mouth = other.Mouth;
      }
      if (other.Beard != 0) {
        Beard = other.Beard;
      }
      if (other.FaceTattoo != 0) {
        FaceTattoo = other.FaceTattoo;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Stops when ReadTag returns 0 at the end of the input. A repeated field is reassigned, so
      // the last value read is kept.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unknown tags, or a known field sent with another wire type, are skipped and lost.
            input.SkipLastField();
            break;
          case 8: {
            SkinColor = input.ReadUInt32();
            break;
          }
          case 16: {
            HairDecorate = input.ReadUInt32();
            break;
          }
          case 24: {
            Eyes = input.ReadUInt32();
            break;
          }
          case 32: {
            EyesDecorate = input.ReadUInt32();
            break;
          }
          case 40: {
            Mouth = input.ReadUInt32();
            break;
          }
          case 48: {
            Beard = input.ReadUInt32();
            break;
          }
          case 56: {
            FaceTattoo = input.ReadUInt32();
            break;
          }
        }
      }
    }
  }
}

#endregion
