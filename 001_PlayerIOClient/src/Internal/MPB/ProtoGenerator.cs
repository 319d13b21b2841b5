/*
 * Emits C# source text for protobuf messages built from Message and Field descriptions. A full
 * file is GetStart, then Get, then GetEnd; GetComplete joins the three, because GetStart leaves
 * the namespace brace open. For each message, write emits the properties plus Serialize,
 * Deserialize and CalculateSize. It asks getWriteValue, getReadValue and getCalculateSize for the
 * per-field statement text. No state is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace PlayerIOClient.Internal.MPB {
	using Protocol;

	///<summary>Generates C# source code for proto messages. This class doesn't have internal state.</summary>
	class ProtoGenerator {
		#region Assembly helper methods
		/// <summary>
		/// The namespace line ends with an open brace that only GetEnd closes.
		/// </summary>
		public string GetStart(string @namespace) {
			var output = new StringBuilder();
			output.AppendLine("using System;");
			output.AppendLine("using MicroProtobuf;");
			output.AppendLine("using System.Collections.Generic;");
			output.AppendLine("");
			output.AppendLine("namespace " + @namespace + "{");
			return output.ToString();
		}
		public string GetComplete(string @namespace, Message message, string indention) {
			return GetComplete(@namespace, new Message[] { message }, indention);
		}
		public string GetComplete(string @namespace, IEnumerable<Message> messages, string indention) {
			return GetStart(@namespace) + Get(messages, indention) + GetEnd();
		}
		#endregion

		public string Get(Message message, string indention) {
			return Get(new Message[] { message }, indention);
		}
		public string Get(IEnumerable<Message> messages, string indention) {
			var output = new StringBuilder();
			var isFirst = true;
			foreach (var m in messages) {
				// Puts a blank line between messages but not before the first one.
				if (isFirst == true)
					isFirst = false;
				else
					output.AppendLine("");
				write(m, output, indention);
			}
			return output.ToString();
		}
		public string GetEnd() {
			return "}";
		}

		/// <summary>
		/// indention prefixes every emitted line, and nested blocks add tabs to it. Blank lines are
		/// written without it.
		/// </summary>
		private void write(Message msg, StringBuilder output, string indention) {
			string ind = indention;
			//write some of our header
			output.AppendLine(ind + "#region Protobuf: " + msg.Name);
			output.AppendLine(ind + "public class " + msg.Name + " : IProtobufMessage{");
			foreach (Field f in msg.Fields) {
				// Repeated fields become List properties with no initializer, so they stay null
				// until set or deserialized.
				if (f.Option == OptionEnum.Repeated)
					output.AppendLine(ind + "\tpublic List<" + f.CSharpType + "> " + f.Name + "{get;set;} //FieldNumber=" + f.FieldNumber);
				else
					output.AppendLine(ind + "\tpublic " + f.CSharpType + " " + f.Name + " {get;set;} //FieldNumber=" + f.FieldNumber);

			}
			output.AppendLine("");
			output.AppendLine(ind + "\t#region IProtobufMessage Members");
			output.AppendLine(ind + "\tpublic void Serialize(ProtobufWriter writer, object sizeCacheId) {");
			foreach (Field f in msg.Fields) {
				OptionEnum opt = f.Option;
				switch (opt) {
					case OptionEnum.Optional:
						// Optional fields are skipped when they equal their default: an int 0,
						// false, or a null string writes nothing.
						output.AppendLine(ind + "\t\tif( " + f.Name + " != default(" + f.CSharpType + ") ){ " + this.getWriteValue(f, f.Name) + " }");
						break;
					case OptionEnum.Required:
						// A required nullable field that is null throws RequiredField at serialize
						// time. A required value-type field is always written.
						if (f.CSharpTypeCanBeNull)
							output.AppendLine(ind + "\t\tif( " + f.Name + " != null ){ " + this.getWriteValue(f, f.Name) + " }else{throw new ProtobufException.RequiredField(\"Required protobuf field was null: " + f.Name + "\"); }");
						else
							output.AppendLine(ind + "\t\t" + this.getWriteValue(f, f.Name));
						break;
					case OptionEnum.Repeated:
						// The emitted loop uses x as the element variable, and null elements of
						// nullable types are skipped.
						var vnLoop = this.getWriteValue(f, "x") + ";";
						if (f.CSharpTypeCanBeNull)
							vnLoop = "if(x!=null){ " + vnLoop + " }";
						// A null or empty list writes nothing, so the two cases look the same
						// after a round trip.
						output.AppendLine(ind + "\t\tif( "+f.Name+"!=null && "+f.Name+".Count>0 ){ foreach(var x in " + f.Name + " ){ " + vnLoop + " } }");
						break;
					default:
						throw new ProtobufException("Unknown option: " + f.Option);
				}
			}
			output.AppendLine(ind + "\t}");
			output.AppendLine("");
			output.AppendLine(ind + "\tpublic void Deserialize(ProtobufReader reader) {");
			output.AppendLine(ind + "\t\tint fieldNumber; WireType wireType;");
			// Reads field headers until ReadHeader returns false.
			output.AppendLine(ind + "\t\twhile(reader.ReadHeader(out fieldNumber, out wireType)) {");
			output.AppendLine(ind + "\t\t\tswitch(fieldNumber) {");
			foreach (Field f in msg.Fields) {
				// Creates the list on its first element, so a repeated field missing from the
				// stream stays null.
				var newRepeat = f.Option == OptionEnum.Repeated ? " if(" + f.Name + "==null){" + f.Name + "=new List<" + f.CSharpType + ">();}; " : "";
				// For an Int32 field numbered 3 named X, this emits "case 3:
				// if(wireType==WireType.Varint){ X = reader.ReadInt32(); }else{throw
				// ...InvalidProtobufStream(3,"X");};break;".
				output.AppendLine(ind + "\t\t\t\tcase " + f.FieldNumber + ": if(wireType==WireType." + f.WireType + "){ " + newRepeat + this.getReadValue(f) + " }else{throw new ProtobufException.InvalidProtobufStream(" + f.FieldNumber + ",\"" + f.Name + "\");};break;");
			}
			output.AppendLine(ind + "\t\t\t\tdefault:");
			// Unknown field numbers are skipped rather than rejected.
			output.AppendLine(ind + "\t\t\t\t\treader.Skip(fieldNumber, wireType);break;//skip field");
			output.AppendLine(ind + "\t\t\t}");
			output.AppendLine(ind + "\t\t}");
			output.AppendLine(ind + "\t}");
			output.AppendLine("");
			// CalculateSize is cached per sizeCacheId, compared by reference. After fields change,
			// a new id object is needed, or the old size comes back.
			output.AppendLine(ind + "\tprivate object cachedSizeId = null;");
			output.AppendLine(ind + "\tprivate int cachedSize = 0;");
			output.AppendLine(ind + "\tpublic int CalculateSize(object sizeCacheId) {");
			output.AppendLine(ind + "\t\tif(cachedSizeId == sizeCacheId) { return cachedSize; }");
			output.AppendLine(ind + "\t\tint size = 0;");
			// These conditions mirror Serialize case by case so the computed size equals the bytes
			// written. Changing one without the other breaks that match.
			foreach (Field f in msg.Fields) {
				OptionEnum opt = f.Option;
				switch (opt) {
					case OptionEnum.Optional:
						output.AppendLine(ind + "\t\tif( " + f.Name + " != default(" + f.CSharpType + ") ){ size += " + this.getCalculateSize(f, f.Name) + "; }");
						break;
					case OptionEnum.Required:
						if (f.CSharpTypeCanBeNull)
							output.AppendLine(ind + "\t\tif( " + f.Name + " != null ){ size += " + this.getCalculateSize(f, f.Name) + "; }else{throw new ProtobufException.RequiredField(\"Required protobuf field was null: " + f.Name + "\"); }");
						else
							output.AppendLine(ind + "\t\tsize += " + this.getCalculateSize(f, f.Name) + ";"); 
						break;
					case OptionEnum.Repeated:
						var vnLoop = "size += " + this.getCalculateSize(f, "x") + ";";
						if (f.CSharpTypeCanBeNull)
							vnLoop = "if(x!=null){ " + vnLoop + " }";
						output.AppendLine(ind + "\t\tif( "+f.Name+"!=null && "+f.Name+".Count>0 ){ foreach(var x in " + f.Name + " ){ " + vnLoop + " } }");
						break;
					default:
						throw new ProtobufException("Unknown option: " + f.Option);
				}
			}
			output.AppendLine(ind + "\t\tcachedSizeId = sizeCacheId;");
			output.AppendLine(ind + "\t\tcachedSize = size;");
			output.AppendLine(ind + "\t\treturn size;");
			output.AppendLine(ind + "\t}");
			output.AppendLine(ind + "\t#endregion");
			output.AppendLine(ind + "}");
			output.AppendLine(ind + "#endregion");
		}

		private string getReadValue(Field field) {
			// Repeated fields append with Add(...); all other fields assign.
			var vn = field.Option == OptionEnum.Repeated ? field.Name + ".Add(" : field.Name + " = ";
			var vnEnd = field.Option == OptionEnum.Repeated ? ");" : ";";
			if (field is ScalarField) {
				var f = (ScalarField)field;
				// The reader method name comes from the enum name, so SInt64 becomes
				// reader.ReadSInt64(). Each ScalarFieldType name must match a reader, writer and
				// size calculator method.
				return vn + "reader.Read" + f.Type + "()" + vnEnd;
			} else if (field is MessageField) {
				return vn + "reader.ReadMessage(new " + field.CSharpType + "())" + vnEnd;
			} else if (field is EnumField) {
				//Enums are just ints
				//Cast to int, and then cast to the enum
				return vn + "(" + field.CSharpType + ")reader.ReadInt32()" + vnEnd;
			} else {
				// Field types outside the three known subclasses throw at generation time. The
				// same holds in the two methods below.
				throw new ProtobufException("Unexpected field:" + field.GetType().FullName);
			}
		}
		private string getWriteValue(Field field, string variableName) {
			if (field is ScalarField) {
				var f = (ScalarField)field;
				// Each value is preceded by its tag, built from the field number and wire type.
				return "writer.WriteTag(" + field.FieldNumber + ",WireType." + field.WireType + "); " +
				"writer.Write" + f.Type + "(" + variableName + ");";
			} else if (field is MessageField) {
				return "writer.WriteTag(" + field.FieldNumber + ",WireType." + field.WireType + "); " +
				"writer.WriteMessage(" + variableName + ", sizeCacheId);";
			} else if (field is EnumField) {
				return "writer.WriteTag(" + field.FieldNumber + ",WireType." + field.WireType + "); " +
				"writer.WriteInt32((int)" + variableName + ");";
			} else {
				throw new ProtobufException("Unexpected field:" + field.GetType().FullName);
			}
		}
		private string getCalculateSize(Field field, string variableName) {
			// A String field numbered 2 with variable x gives
			// "(ProtobufSizeCalculator.GetTagSize(2)+ProtobufSizeCalculator.GetStringSize(x))".
			var vn = "(ProtobufSizeCalculator.GetTagSize(" + field.FieldNumber + ")+";
			if (field is ScalarField) {
				var f = (ScalarField)field;
				vn += "ProtobufSizeCalculator.Get" + f.Type + "Size(" + variableName + ")";
			} else if (field is MessageField) {
				vn += "ProtobufSizeCalculator.GetMessageSize(" + variableName + ", sizeCacheId)";
			} else if (field is EnumField) {
				vn += "ProtobufSizeCalculator.GetInt32Size((int)" + variableName + ")";
			} else {
				throw new ProtobufException("Unexpected field:" + field.GetType().FullName);
			}
			return vn + ")";
		}


	}
}
