#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Pk2Proto {

  /// <summary>Holder for reflection information generated from Club.proto</summary>
  public static class ClubReflection {

    #region Descriptor
    /// <summary>File descriptor for Club.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Returns the field set by the static constructor. C# runs a static constructor before the
      // first access to any static member, so this getter never sees the field before it is
      // assigned. If that constructor threw, the access raises TypeInitializationException instead
      // of returning null. Every read returns the same FileDescriptor instance, so all callers
      // share one descriptor object and its message and enum descriptors.
      get { return descriptor; }
    }
    /// <summary>
    /// Written once, by the static constructor, and not reassigned anywhere in the shown code. It
    /// is private, so outside code can only read it through Descriptor. Keeping the parsed result
    /// here means the Base64 decoding and descriptor building are paid for a single time rather
    /// than on each lookup.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The runtime runs a static constructor at most once and blocks other threads until it
    /// finishes, so concurrent first reads of Descriptor wait for one build instead of racing. The
    /// steps must stay in this order: the bytes are decoded first, then FromGeneratedCode parses
    /// them and resolves type references against the dependency list, and only the finished
    /// descriptor is stored. Reading GameReflection.Descriptor inside this constructor forces that
    /// class's own static initializer to run first, so the dependency is complete before
    /// cross-linking begins.
    /// </summary>
    static ClubReflection() {
      // string.Concat rejoins the literal pieces into one Base64 text, and
      // Convert.FromBase64String turns that text into the serialized descriptor bytes. The text
      // must stay intact character for character. Any edit that breaks the Base64 form throws
      // FormatException here, which surfaces as TypeInitializationException on every later access
      // to this class. Even an edit that is still valid Base64 changes the parsed schema, so the
      // enum list and the message and property-name table below would no longer line up with it.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CgpjbHViLnByb3RvEghwazJwcm90bxoKZ2FtZS5wcm90byJwChVQbGF5ZXJE",
            "ZXRhaWxlZEluZm9Nc2cSDwoHdXNlcl9pZBgBIAEoDRIRCglzdWNjZWVkZWQY",
            "AiABKAgSMwoNZGV0YWlsZWRfaW5mbxgDIAEoCzIcLnBrMnByb3RvLlBsYXll",
            "ckRldGFpbGVkSW5mbyLBAgoSUGxheWVyRGV0YWlsZWRJbmZvEg8KB3VzZXJf",
            "aWQYASABKA0SEAoIbmlja25hbWUYAiABKAkSFAoMY3VycmVudF9mYW5zGAMg",
            "ASgFEhIKCmNvaW5fY291bnQYBCABKAUSEQoJbGVhZ3VlX2x2GAUgASgNEg4K",
            "Bm5hdGlvbhgGIAEoCRIRCgloZWFkX2ljb24YByABKAkSKwoJa2lja19kYXRh",
            "GAggASgLMhgucGsycHJvdG8uUGxheWVyS2lja0RhdGESKwoJY2x1Yl9kYXRh",
            "GAkgASgLMhgucGsycHJvdG8uUGxheWVyQ2x1YkRhdGESGAoQaGlzdG9yeV9p",
            "bnRlZ3JhbBgKIAEoBRI0CgthcHBlYXJhbmNlcxgLIAEoCzIfLnBrMnByb3Rv",
            "LkVxdWlwZWRBcHBlYXJhbmNlRGF0YSKHAgoOTXlEZXRhaWxlZEluZm8SDwoH",
            "dXNlcl9pZBgBIAEoDRIQCghuaWNrbmFtZRgCIAEoCRIUCgxjdXJyZW50X2Zh",
            "bnMYAyABKAUSEgoKY29pbl9jb3VudBgEIAEoBRIRCglsZWFndWVfbHYYBSAB",
            "KA0SDgoGbmF0aW9uGAYgASgJEhEKCWhlYWRfaWNvbhgHIAEoCRIrCglraWNr",
            "X2RhdGEYCCABKAsyGC5wazJwcm90by5QbGF5ZXJLaWNrRGF0YRIrCgljbHVi",
            "X2RhdGEYCSABKAsyGC5wazJwcm90by5QbGF5ZXJDbHViRGF0YRIYChBoaXN0",
            "b3J5X2ludGVncmFsGAogASgFIuIBCg5QbGF5ZXJDbHViRGF0YRIPCgdjbHVi",
            "X2lkGAEgASgNEhEKCWNsdWJfbmFtZRgCIAEoCRISCgpjbHViX2ZsYWcxGAMg",
            "ASgJEhgKEGNsdWJfZmxhZzFfY29sb3IYBCABKAkSEgoKY2x1Yl9mbGFnMhgF",
            "IAEoCRIYChBjbHViX2ZsYWcyX2NvbG9yGAYgASgJEioKDGNsdWJfam9iX3Bv",
            "cxgHIAEoDjIULnBrMnByb3RvLkNsdWJKb2JQb3MSEQoJY2x1Yl9mYW5zGAgg",
            "ASgNEhEKCWpvaW5fdGltZRgJIAEoAyKsAgoOUGxheWVyS2lja0RhdGESGQoR",
            "dG90YWxfbWF0Y2hfY291bnQYASABKAUSEgoKdG90YWxfd2lucxgCIAEoBRIV",
            "Cg1ob21lX3dpbl9yYXRlGAMgASgCEhYKDnZpc2l0X3dpbl9yYXRlGAQgASgC",
            "EiAKGHRvdGFsX292ZXJ3aGVsbWluZ19jb3VudBgFIAEoBRIQCgh0b3RhbF9n",
            "ZBgGIAEoBRIWCg5tYXhfZmFuc19jb3VudBgHIAEoBRIdChVjb2luX2FjY3Vt",
            "dWxhdGVfY291bnQYCCABKAUSGQoRY2hhbXBpb25zaGlwX3dpbnMYCSABKAUS",
            "GgoSbWF4X3dpbm5pbmdfc3RyZWFrGAwgASgFEhoKEm1heF9nbG9iYWxfcmFu",
            "a2luZxgNIAEoBSIvCghDbHVic01zZxIjCgVjbHVicxgBIAMoCzIULnBrMnBy",
            "b3RvLkNsdWJSZWNvcmQilQEKDU15Q2x1YkRhdGFNc2cSIgoFc3RhdGUYASAB",
            "KA4yEy5wazJwcm90by5DbHViU3RhdGUSIgoEY2x1YhgCIAEoCzIULnBrMnBy",
            "b3RvLkNsdWJSZWNvcmQSKwoHbWVtYmVycxgDIAMoCzIaLnBrMnByb3RvLkNs",
            "dWJNZW1iZXJSZWNvcmQSDwoHdmVyc2lvbhgEIAEoDSKFAQoQT3RoZXJDbHVi",
            "RGF0YU1zZxIPCgdjbHViX2lkGAEgASgNEiIKBGNsdWIYAiABKAsyFC5wazJw",
            "cm90by5DbHViUmVjb3JkEisKB21lbWJlcnMYAyADKAsyGi5wazJwcm90by5D",
            "bHViTWVtYmVyUmVjb3JkEg8KB3ZlcnNpb24YBCABKA0i4AMKCkNsdWJSZWNv",
            "cmQSDwoHY2x1Yl9pZBgBIAEoDRIRCgljbHViX25hbWUYAiABKAkSDQoFZmxh",
            "ZzEYAyABKAkSEwoLZmxhZzFfY29sb3IYBCABKAkSDQoFZmxhZzIYBSABKAkS",
            "EwoLZmxhZzJfY29sb3IYBiABKAkSFwoPbGFzdF90b3RhbF9mYW5zGAcgASgF",
            "Eg4KBm5hdGlvbhgIIAEoCRIpCgtqb2luX3N3aXRjaBgJIAEoDjIULnBrMnBy",
            "b3RvLkpvaW5Td2l0Y2gSFgoOam9pbl9jb25kaXRpb24YCiABKAUSFAoMbWVt",
            "YmVyX2NvdW50GAsgASgFEhQKDG5vdGljZV9ib2FyZBgMIAEoCRIVCg1jcmVh",
            "dGlvbl90aW1lGA0gASgDEh8KF2NoYW5nZV9uYW1lX3JlbWFpbl90aW1lGA4g",
            "ASgDEhIKCnRvdGFsX2ZhbnMYDyABKAUSGwoTY2x1Yl9tYXRjaF9ncm91cF9p",
            "ZBgQIAEoBRISCgpsYXN0X3BsYWNlGBEgASgFEh4KFmNsdWJfbWF0Y2hfZ3Jv",
            "dXBfcGxhY2UYEiABKAUSGAoQbWVtYmVyX21heF9jb3VudBgTIAEoBRIXCg9j",
            "bHViX21hdGNoX2ZhbnMYFCABKAUiXwoTTmV4dENhbkpvaW5DbHVic01zZxIU",
            "CgxvZmZzZXRfaW5kZXgYASABKAUSDQoFY291bnQYAiABKAUSIwoFY2x1YnMY",
            "AyADKAsyFC5wazJwcm90by5DbHViUmVjb3JkIj0KDkNsdWJNZW1iZXJzTXNn",
            "EisKB21lbWJlcnMYASADKAsyGi5wazJwcm90by5DbHViTWVtYmVyUmVjb3Jk",
            "IqwCChBDbHViTWVtYmVyUmVjb3JkEgsKA251bRgBIAEoBRIRCgl1c2VyX25h",
            "bWUYAiABKAkSJQoHam9iX3BvcxgDIAEoDjIULnBrMnByb3RvLkNsdWJKb2JQ",
            "b3MSEQoJaGVhZF9pY29uGAQgASgJEhgKEGNsdWJfbGVhZ3VlX2ZhbnMYBSAB",
            "KAUSDgoGbmF0aW9uGAYgASgJEhQKDGN1cnJlbnRfZmFucxgHIAEoBRIPCgd1",
            "c2VyX2lkGAggASgNEhEKCWpvaW5fdGltZRgJIAEoAxIWCg5sYXN0X2NsdWJf",
            "ZmFucxgKIAEoBRIMCgRtYWxlGAsgASgIEjQKC2FwcGVhcmFuY2VzGAwgASgL",
            "Mh8ucGsycHJvdG8uRXF1aXBlZEFwcGVhcmFuY2VEYXRhIkgKFkFsbEpvaW5D",
            "bHViUmVxdWVzdHNNc2cSLgoIcmVxdWVzdHMYASADKAsyHC5wazJwcm90by5K",
            "b2luQ2x1YlJlcXVlc3RNc2cigAEKC0pvaW5DbHViTXNnEhEKCXN1Y2NlZWRl",
            "ZBgBIAEoCBIRCgljbHViX25hbWUYAiABKAkSDwoHY2x1Yl9pZBgDIAEoDRIP",
            "Cgd1c2VyX2lkGAQgASgNEikKB3N5c19tc2cYBSABKAsyGC5wazJwcm90by5D",
            "bHViQ2hhdFN5c01zZyKHAQoSSm9pbkNsdWJSZXF1ZXN0TXNnEhEKCXVzZXJf",
            "bmFtZRgBIAEoCRIRCgloZWFkX2ljb24YAiABKAkSFAoMY3VycmVudF9mYW5z",
            "GAMgASgFEhQKDHJlcXVlc3RfdGltZRgEIAEoAxIPCgd1c2VyX2lkGAUgASgN",
            "Eg4KBm5hdGlvbhgGIAEoCSJlChRLaWNrT3V0Q2x1Yk1lbWJlck1zZxIRCglz",
            "dWNjZWVkZWQYASABKAgSDwoHdXNlcl9pZBgCIAEoDRIpCgdzeXNfbXNnGAMg",
            "ASgLMhgucGsycHJvdG8uQ2x1YkNoYXRTeXNNc2cibQoLRXhpdENsdWJNc2cS",
            "EQoJc3VjY2VlZGVkGAEgASgIEg8KB2NsdWJfaWQYAiABKA0SDwoHdXNlcl9p",
            "ZBgDIAEoDRIpCgdzeXNfbXNnGAQgASgLMhgucGsycHJvdG8uQ2x1YkNoYXRT",
            "eXNNc2cizgEKDUNyZWF0ZUNsdWJNc2cSEQoJc3VjY2VlZGVkGAEgASgIEhEK",
            "CWNsdWJfbmFtZRgCIAEoCRIRCgljbHViX2Rlc2MYAyABKAkSJAoGc3dpdGNo",
            "GAQgASgOMhQucGsycHJvdG8uSm9pblN3aXRjaBIWCg5qb2luX2NvbmRpdGlv",
            "bhgFIAEoBRINCgVmbGFnMRgGIAEoCRITCgtmbGFnMV9jb2xvchgHIAEoCRIN",
            "CgVmbGFnMhgIIAEoCRITCgtmbGFnMl9jb2xvchgJIAEoCSKAAQoRQ2x1YkNo",
            "YW5nZU5hbWVNc2cSEQoJc3VjY2VlZGVkGAEgASgIEgwKBG5hbWUYAiABKAkS",
            "HwoXY2hhbmdlX25hbWVfcmVtYWluX3RpbWUYAyABKAMSKQoHc3lzX21zZxgE",
            "IAEoCzIYLnBrMnByb3RvLkNsdWJDaGF0U3lzTXNnIpQCChRDbHViQ2hhbmdl",
            "QmFzZVNldE1zZxIRCglzdWNjZWVkZWQYASABKAgSMwoLam9pbl9zd2l0Y2gY",
            "AiABKAsyHi5wazJwcm90by5DbHViQ2hhbmdlSm9pblN3aXRjaBI1Cgxub3Rp",
            "Y2VfYm9hcmQYAyABKAsyHy5wazJwcm90by5DbHViQ2hhbmdlTm90aWNlQm9h",
            "cmQSKgoGbmF0aW9uGAQgASgLMhoucGsycHJvdG8uQ2x1YkNoYW5nZU5hdGlv",
            "bhImCgRmbGFnGAUgASgLMhgucGsycHJvdG8uQ2x1YkNoYW5nZUZsYWcSKQoH",
            "c3lzX21zZxgGIAEoCzIYLnBrMnByb3RvLkNsdWJDaGF0U3lzTXNnIlkKFENs",
            "dWJDaGFuZ2VKb2luU3dpdGNoEikKC2pvaW5fc3dpdGNoGAEgASgOMhQucGsy",
            "cHJvdG8uSm9pblN3aXRjaBIWCg5qb2luX2NvbmRpdGlvbhgCIAEoBSItChVD",
            "bHViQ2hhbmdlTm90aWNlQm9hcmQSFAoMbm90aWNlX2JvYXJkGAEgASgJIiIK",
            "EENsdWJDaGFuZ2VOYXRpb24SDgoGbmF0aW9uGAEgASgJIlgKDkNsdWJDaGFu",
            "Z2VGbGFnEg0KBWZsYWcxGAEgASgJEhMKC2ZsYWcxX2NvbG9yGAIgASgJEg0K",
            "BWZsYWcyGAMgASgJEhMKC2ZsYWcyX2NvbG9yGAQgASgJIogBChBDbHViQ2hh",
            "bmdlSm9iUG9zEhEKCXN1Y2NlZWRlZBgBIAEoCBIPCgd1c2VyX2lkGAIgASgN",
            "EiUKB2pvYl9wb3MYAyABKA4yFC5wazJwcm90by5DbHViSm9iUG9zEikKB3N5",
            "c19tc2cYBCABKAsyGC5wazJwcm90by5DbHViQ2hhdFN5c01zZyJgCg9EaXNz",
            "b2x2ZUNsdWJNc2cSEQoJc3VjY2VlZGVkGAEgASgIEg8KB2NsdWJfaWQYAiAB",
            "KA0SKQoHc3lzX21zZxgDIAEoCzIYLnBrMnByb3RvLkNsdWJDaGF0U3lzTXNn",
            "IjcKEUpvaW5DbHViRGVmdXNlTXNnEg8KB3VzZXJfaWQYASABKA0SEQoJc3Vj",
            "Y2VlZGVkGAIgASgIImAKD0pvaW5DbHViUGFzc01zZxIPCgd1c2VyX2lkGAEg",
            "ASgNEhEKCXN1Y2NlZWRlZBgCIAEoCBIpCgdzeXNfbXNnGAQgASgLMhgucGsy",
            "cHJvdG8uQ2x1YkNoYXRTeXNNc2ciPgoRQ2x1Yk1hdGNoR3JvdXBNc2cSKQoL",
            "bWF0Y2hfZ3JvdXAYASADKAsyFC5wazJwcm90by5DbHViUmVjb3JkIloKEENs",
            "dWJNYXRjaEdyb3VwSWQSGwoTY2x1Yl9tYXRjaF9ncm91cF9pZBgBIAEoBRIp",
            "CgdzeXNfbXNnGAIgASgLMhgucGsycHJvdG8uQ2x1YkNoYXRTeXNNc2ciYQoS",
            "Q2x1Yk1hdGNoQXdhcmRzTXNnEigKBmF3YXJkcxgBIAMoCzIYLnBrMnByb3Rv",
            "LkNsdWJNYXRjaEF3YXJkEhMKC3NldHRsZV90aW1lGAIgASgFEgwKBHdlZWsY",
            "AyABKAUi/gEKDkNsdWJNYXRjaEF3YXJkEhIKCnJhbmtfc3RhcnQYASABKAUS",
            "EAoIcmFua19lbmQYAiABKAUSEAoIY2RyX2NvaW4YAyABKAUSEgoKY2RyX2Rp",
            "YW1vbhgEIAEoBRISCgpjZHJfdHJvcGh5GAUgASgFEhUKDXZpY2VfY2RyX2Nv",
            "aW4YBiABKAUSGAoQdmljZV9jZHJfZGlhbW9uZBgHIAEoBRIXCg92aWNlX2Nk",
            "cl90cm9waHkYCCABKAUSEwoLbWVtYmVyX2NvaW4YCSABKAUSFgoObWVtYmVy",
            "X2RpYW1vbmQYCiABKAUSFQoNbWVtYmVyX3Ryb3BoeRgLIAEoBSIrChVGaXJz",
            "dEpvaW5DbHViQXdhcmRNc2cSEgoKY29pbl9jb3VudBgBIAEoBSKaAQoTQ2x1",
            "Yk1hdGNoU2V0dGxlZE1zZxISCgpsYXN0X3BsYWNlGAEgASgFEhYKDmxhc3Rf",
            "Y2x1Yl9mYW5zGAIgASgFEhgKEGF3YXJkX2NvaW5fY291bnQYAyABKAUSGwoT",
            "YXdhcmRfZGlhbW9uZF9jb3VudBgEIAEoBRIgChhtYXRjaF9yZW1haW5fc2V0",
            "dGxlX3RpbWUYBiABKAMivwEKC0NsdWJDaGF0TXNnEg4KBnVzZXJJZBgBIAEo",
            "DRIQCghoZWFkSWNvbhgCIAEoCRIMCgRuYW1lGAMgASgJEhAKCGNsdWJOYW1l",
            "GAQgASgJEhYKDm1lc3NhZ2VDb250ZW50GAUgASgJEhAKCHNlbmRUaW1lGAYg",
            "ASgDEg4KBmNsdWJJZBgHIAEoDRI0CgthcHBlYXJhbmNlcxgIIAEoCzIfLnBr",
            "MnByb3RvLkVxdWlwZWRBcHBlYXJhbmNlRGF0YSLAAQoOQ2x1YkNoYXRTeXNN",
            "c2cSKQoEdHlwZRgBIAEoDjIbLnBrMnByb3RvLkNsdWJCcm9hZENhc3RUeXBl",
            "EhEKCXNlbmRfdGltZRgCIAEoAxIVCg1vcGVyYXRvcl9uYW1lGAQgASgJEhMK",
            "C3RhcmdldF9uYW1lGAcgASgJEiUKB2pvYl9wb3MYCSABKA4yFC5wazJwcm90",
            "by5DbHViSm9iUG9zEh0KFWNsdWJfbWF0Y2hfbGFzdF9wbGFjZRgKIAEoBSKc",
            "AQoPQ2x1YkNoYXRJbml0TXNnEi0KC2NoYXRTeXNMaXN0GAEgAygLMhgucGsy",
            "cHJvdG8uQ2x1YkNoYXRTeXNNc2cSJwoIY2hhdExpc3QYAiADKAsyFS5wazJw",
            "cm90by5DbHViQ2hhdE1zZxIxCg9pbnZpdGVGaWdodExpc3QYAyADKAsyGC5w",
            "azJwcm90by5JbnZpdGVGaWdodE1zZyLFAgoNQ2x1YkNvbmZpZ01zZxIYChBj",
            "cmVhdGVfY2x1Yl9jb3N0GAEgASgFEhgKEGNsdWJfbmFtZV9sZW5ndGgYAiAB",
            "KAUSGAoQY2x1Yl9kZXNjX2xlbmd0aBgDIAEoBRIdChVtYXhfY2x1Yl9tZW1i",
            "ZXJfY291bnQYBCABKAUSGgoSbWF4X3ZpY2VfY2RyX2NvdW50GAUgASgFEiMK",
            "G21heF9jbHViX2dyb3VwX21lbWJlcl9jb3VudBgGIAEoBRIjChtjbHViX21h",
            "dGNoX21pbl9tZW1iZXJfY291bnQYByABKAUSIgoaZmlyc3Rfam9pbl9jbHVi",
            "X2NvaW5fYXdhcmQYCCABKAUSGwoTbm90X2pvaW5fY2x1Yl9tYXRjaBgJIAEo",
            "BRIgChhtYXRjaF9yZW1haW5fc2V0dGxlX3RpbWUYCiABKAMiJAoUR2FpbkNs",
            "dWJNYXRjaEZhbnNNc2cSDAoEZmFucxgBIAEoBSpHCgpDbHViSm9iUG9zEhEK",
            "DU5PUk1BTF9NRU1CRVIQABIMCghWSUNFX0NEUhABEgcKA0NEUhACEg8KCk5P",
            "X0pPQl9QT1MQ/wEqdgoJQ2x1YlN0YXRlEgsKB05PX0NMVUIQABIOCgpLSUNL",
            "RURfT1VUEAESDQoJRElTU09MVkVEEAISDgoKRklSU1RfSk9JThADEg0KCUhB",
            "VkVfQ0xVQhAEEhAKDE5FVkVSX0JFRk9SRRAFEgwKCFRPX0FXQVJEEAYqPwoK",
            "Sm9pblN3aXRjaBIMCghKT0lOX09GRhAAEgsKB0pPSU5fT04QARIWChJKT0lO",
            "X05FRURfQVBQUk9WQUwQAio5ChBKb2luUmVxdWVzdFN0YXRlEhMKD0pPSU5f",
            "Tk9UX0hBTkRMRRAAEhAKDEpPSU5fUkVGVVNFRBABKrwCChFDbHViQnJvYWRD",
            "YXN0VHlwZRIMCghjY3RfbmFtZRAAEhQKEGNjdF9ub3RpY2VfYm9hcmQQARIW",
            "ChJjY3Rfam9pbl9jb25kaXRpb24QAhIMCghjY3RfZmxhZxADEg4KCmNjdF9u",
            "YXRpb24QBBIPCgtjY3Rfam9iX3BvcxAFEg8KC2NjdF9qb2luX3VzEAYSDAoI",
            "Y2N0X2V4aXQQBxIQCgxjY3Rfa2lja19vdXQQCBIQCgxjY3RfZGlzc29sdmUQ",
            "CRIQCgxjY3RfYmFzZV9zZXQQChIUChBjY3Rfam9pbl9yZXF1ZXN0EAsSGgoW",
            "Y2N0X2RpdmlkZV9tYXRjaF9ncm91cBAMEhoKFmNjdF9jbHViX21hdGNoX3Nl",
            "dHRsZWQQDRIZChVjY3RfdHJhbnNmZXJfY2x1Yl9jZHIQDkICSANiBnByb3Rv",
            "Mw=="));
      // FromGeneratedCode matches the tables here to the parsed descriptor by position. The first
      // array lists the file's top-level enum types in declaration order. Each inner
      // GeneratedClrTypeInfo binds one top-level message, in declaration order, to its class, its
      // static Parser and the C# property names of its fields in field order. The three trailing
      // nulls mean the message has no oneof groups, nested enums or nested messages.
      // "ClubMatchGroupId_" carries an underscore because a C# member may not share its enclosing
      // type's name. Reordering, adding or dropping an entry binds the wrong class or name, or
      // makes construction fail.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Pk2Proto.GameReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(new[] { typeof(global::Pk2Proto.ClubJobPos), typeof(global::Pk2Proto.ClubState), typeof(global::Pk2Proto.JoinSwitch), typeof(global::Pk2Proto.JoinRequestState), typeof(global::Pk2Proto.ClubBroadCastType), }, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Pk2Proto.PlayerDetailedInfoMsg), global::Pk2Proto.PlayerDetailedInfoMsg.Parser, new[]{ "UserId", "Succeeded", "DetailedInfo" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pk2Proto.PlayerDetailedInfo), global::Pk2Proto.PlayerDetailedInfo.Parser, new[]{ "UserId", "Nickname", "CurrentFans", "CoinCount", "LeagueLv", "Nation", "HeadIcon", "KickData", "ClubData", "HistoryIntegral", "Appearances" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pk2Proto.MyDetailedInfo), global::Pk2Proto.MyDetailedInfo.Parser, new[]{ "UserId", "Nickname", "CurrentFans", "CoinCount", "LeagueLv", "Nation", "HeadIcon", "KickData", "ClubData", "HistoryIntegral" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pk2Proto.PlayerClubData), global::Pk2Proto.PlayerClubData.Parser, new[]{ "ClubId", "ClubName", "ClubFlag1", "ClubFlag1Color", "ClubFlag2", "ClubFlag2Color", "ClubJobPos", "ClubFans", "JoinTime" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pk2Proto.PlayerKickData), global::Pk2Proto.PlayerKickData.Parser, new[]{ "TotalMatchCount", "TotalWins", "HomeWinRate", "VisitWinRate", "TotalOverwhelmingCount", "TotalGd", "MaxFansCount", "CoinAccumulateCount", "ChampionshipWins", "MaxWinningStreak", "MaxGlobalRanking" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pk2Proto.ClubsMsg), global::Pk2Proto.ClubsMsg.Parser, new[]{ "Clubs" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pk2Proto.MyClubDataMsg), global::Pk2Proto.MyClubDataMsg.Parser, new[]{ "State", "Club", "Members", "Version" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pk2Proto.OtherClubDataMsg), global::Pk2Proto.OtherClubDataMsg.Parser, new[]{ "ClubId", "Club", "Members", "Version" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pk2Proto.ClubRecord), global::Pk2Proto.ClubRecord.Parser, new[]{ "ClubId", "ClubName", "Flag1", "Flag1Color", "Flag2", "Flag2Color", "LastTotalFans", "Nation", "JoinSwitch", "JoinCondition", "MemberCount", "NoticeBoard", "CreationTime", "ChangeNameRemainTime", "TotalFans", "ClubMatchGroupId", "LastPlace", "ClubMatchGroupPlace", "MemberMaxCount", "ClubMatchFans" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pk2Proto.NextCanJoinClubsMsg), global::Pk2Proto.NextCanJoinClubsMsg.Parser, new[]{ "OffsetIndex", "Count", "Clubs" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pk2Proto.ClubMembersMsg), global::Pk2Proto.ClubMembersMsg.Parser, new[]{ "Members" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pk2Proto.ClubMemberRecord), global::Pk2Proto.ClubMemberRecord.Parser, new[]{ "Num", "UserName", "JobPos", "HeadIcon", "ClubLeagueFans", "Nation", "CurrentFans", "UserId", "JoinTime", "LastClubFans", "Male", "Appearances" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pk2Proto.AllJoinClubRequestsMsg), global::Pk2Proto.AllJoinClubRequestsMsg.Parser, new[]{ "Requests" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pk2Proto.JoinClubMsg), global::Pk2Proto.JoinClubMsg.Parser, new[]{ "Succeeded", "ClubName", "ClubId", "UserId", "SysMsg" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pk2Proto.JoinClubRequestMsg), global::Pk2Proto.JoinClubRequestMsg.Parser, new[]{ "UserName", "HeadIcon", "CurrentFans", "RequestTime", "UserId", "Nation" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pk2Proto.KickOutClubMemberMsg), global::Pk2Proto.KickOutClubMemberMsg.Parser, new[]{ "Succeeded", "UserId", "SysMsg" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pk2Proto.ExitClubMsg), global::Pk2Proto.ExitClubMsg.Parser, new[]{ "Succeeded", "ClubId", "UserId", "SysMsg" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pk2Proto.CreateClubMsg), global::Pk2Proto.CreateClubMsg.Parser, new[]{ "Succeeded", "ClubName", "ClubDesc", "Switch", "JoinCondition", "Flag1", "Flag1Color", "Flag2", "Flag2Color" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pk2Proto.ClubChangeNameMsg), global::Pk2Proto.ClubChangeNameMsg.Parser, new[]{ "Succeeded", "Name", "ChangeNameRemainTime", "SysMsg" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pk2Proto.ClubChangeBaseSetMsg), global::Pk2Proto.ClubChangeBaseSetMsg.Parser, new[]{ "Succeeded", "JoinSwitch", "NoticeBoard", "Nation", "Flag", "SysMsg" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pk2Proto.ClubChangeJoinSwitch), global::Pk2Proto.ClubChangeJoinSwitch.Parser, new[]{ "JoinSwitch", "JoinCondition" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pk2Proto.ClubChangeNoticeBoard), global::Pk2Proto.ClubChangeNoticeBoard.Parser, new[]{ "NoticeBoard" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pk2Proto.ClubChangeNation), global::Pk2Proto.ClubChangeNation.Parser, new[]{ "Nation" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pk2Proto.ClubChangeFlag), global::Pk2Proto.ClubChangeFlag.Parser, new[]{ "Flag1", "Flag1Color", "Flag2", "Flag2Color" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pk2Proto.ClubChangeJobPos), global::Pk2Proto.ClubChangeJobPos.Parser, new[]{ "Succeeded", "UserId", "JobPos", "SysMsg" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pk2Proto.DissolveClubMsg), global::Pk2Proto.DissolveClubMsg.Parser, new[]{ "Succeeded", "ClubId", "SysMsg" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pk2Proto.JoinClubDefuseMsg), global::Pk2Proto.JoinClubDefuseMsg.Parser, new[]{ "UserId", "Succeeded" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pk2Proto.JoinClubPassMsg), global::Pk2Proto.JoinClubPassMsg.Parser, new[]{ "UserId", "Succeeded", "SysMsg" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pk2Proto.ClubMatchGroupMsg), global::Pk2Proto.ClubMatchGroupMsg.Parser, new[]{ "MatchGroup" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pk2Proto.ClubMatchGroupId), global::Pk2Proto.ClubMatchGroupId.Parser, new[]{ "ClubMatchGroupId_", "SysMsg" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pk2Proto.ClubMatchAwardsMsg), global::Pk2Proto.ClubMatchAwardsMsg.Parser, new[]{ "Awards", "SettleTime", "Week" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pk2Proto.ClubMatchAward), global::Pk2Proto.ClubMatchAward.Parser, new[]{ "RankStart", "RankEnd", "CdrCoin", "CdrDiamon", "CdrTrophy", "ViceCdrCoin", "ViceCdrDiamond", "ViceCdrTrophy", "MemberCoin", "MemberDiamond", "MemberTrophy" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pk2Proto.FirstJoinClubAwardMsg), global::Pk2Proto.FirstJoinClubAwardMsg.Parser, new[]{ "CoinCount" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pk2Proto.ClubMatchSettledMsg), global::Pk2Proto.ClubMatchSettledMsg.Parser, new[]{ "LastPlace", "LastClubFans", "AwardCoinCount", "AwardDiamondCount", "MatchRemainSettleTime" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pk2Proto.ClubChatMsg), global::Pk2Proto.ClubChatMsg.Parser, new[]{ "UserId", "HeadIcon", "Name", "ClubName", "MessageContent", "SendTime", "ClubId", "Appearances" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pk2Proto.ClubChatSysMsg), global::Pk2Proto.ClubChatSysMsg.Parser, new[]{ "Type", "SendTime", "OperatorName", "TargetName", "JobPos", "ClubMatchLastPlace" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pk2Proto.ClubChatInitMsg), global::Pk2Proto.ClubChatInitMsg.Parser, new[]{ "ChatSysList", "ChatList", "InviteFightList" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pk2Proto.ClubConfigMsg), global::Pk2Proto.ClubConfigMsg.Parser, new[]{ "CreateClubCost", "ClubNameLength", "ClubDescLength", "MaxClubMemberCount", "MaxViceCdrCount", "MaxClubGroupMemberCount", "ClubMatchMinMemberCount", "FirstJoinClubCoinAward", "NotJoinClubMatch", "MatchRemainSettleTime" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Pk2Proto.GainClubMatchFansMsg), global::Pk2Proto.GainClubMatchFansMsg.Parser, new[]{ "Fans" }, null, null, null)
          }));
    }
    #endregion
  }
}

#endregion Designer generated code
