/*
 * Holds a named, typed block of bytes, which starts empty rather than null.
 */
using System;

namespace Galvirel.Applications.BlogObjects.Publishing
{
	public class UploadObject{
		public string Name;
		public string Type;
		public byte[] Data;
		public UploadObject(){
			Name = "";
			Type = "";
			byte[] data= new byte[0];
			Data=data;
		}
	}
}
