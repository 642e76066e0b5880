/*
 * Wraps one file for whole-file reads and writes. Each save overload replaces the file's contents:
 * an array is written one element per line, and any other object through its string form. open
 * returns the text with every line ended by a newline, and getEXT reports the extension.
 */
using System;

namespace PatentNet {

    public class FileWrapper {
        public java.io.File file;
        public virtual string getEXT() {
            if(file.isFile()) {
                string fname = file.getName();
                // The last dot decides: "a.b.htm" gives "htm", "notes" gives null, and "name."
                // gives an empty string; directories also give null.
                int i = fname.LastIndexOf(".", StringComparison.Ordinal);
                if(i>-1) return fname.Substring(i+1);
            }
            return null;
        } //getExtension

        public FileWrapper(java.io.File file) {
            this.file = file;
        } //constructor
        
        public virtual void save(object[] obj) {
            java.io.BufferedWriter writer = new java.io.BufferedWriter(new java.io.FileWriter(file));
            for(int i=0; i<obj.Length; i++) {
                writer.write(obj[i].ToString());
                writer.newLine();
            }
            writer.flush(); writer.close();
        } //save
        
        public virtual void save(object obj) {
            // obj.ToString() is a string, so this call resolves to the string overload instead of
            // recursing.
            save(obj.ToString());
        } //save
        
        public virtual void save(sbyte[] data) {
          java.io.BufferedOutputStream @out = new java.io.BufferedOutputStream(new java.io.FileOutputStream(file));
          @out.write(data);
          @out.flush(); @out.close();
        } //save
        
        public virtual void save(string data) {
          java.io.BufferedWriter writer = new java.io.BufferedWriter(new java.io.FileWriter(file));
          writer.write(data);
          writer.flush(); writer.close();
        } //save
        
        public virtual string open() {
            java.io.BufferedReader reader = new java.io.BufferedReader(new java.io.FileReader(file));
            java.lang.StringBuffer content = new java.lang.StringBuffer();
            string line;
            while((line=reader.readLine())!=null) content.append(line).append("\n");
            reader.close();
            return content.ToString();
        } //open
    }// class FileWrapper
}
