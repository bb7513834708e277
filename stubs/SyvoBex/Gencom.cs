// STAND-IN for the CAM host's SyvoBex library (the host is not rebuilt): jobs in plain files under
// JOBS_DIR (default stubs/jobs), read once, changed in memory; prints and does what this program sends.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SyvoBex
{
    public class Gencom
    {
        private static readonly Dictionary<string, Dictionary<string, List<string>>> files =
            new Dictionary<string, Dictionary<string, List<string>>>();
        private Dictionary<string, List<string>> answer = new Dictionary<string, List<string>>();
        private bool off;

        public Gencom GEN { get { return this; } }

        public void Vof() { off = true; }

        public void Von() { off = false; }

        public List<string> Info(string name)
        {
            List<string> values;
            return answer.TryGetValue(name, out values) ? new List<string>(values) : new List<string>();
        }

        public int Com(string command)
        {
            Console.WriteLine(command);
            try
            {
                Run(command);
            }
            catch (Exception e)
            {
                if (off)
                    return 1;
                throw new InvalidOperationException(e.Message);
            }
            return 0;
        }

        private static string Dir()
        {
            return Environment.GetEnvironmentVariable("JOBS_DIR") ?? "stubs/jobs";
        }

        private static Dictionary<string, List<string>> Entity(string job, string name)
        {
            string path = Path.GetFullPath(Path.Combine(Dir(), job, name));
            if (!files.ContainsKey(path))
                files[path] = File.ReadAllLines(path).Where(l => l.Contains("=")).ToDictionary(
                    l => l.Substring(0, l.IndexOf('=')),
                    l => l.Substring(l.IndexOf('=') + 1).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList());
            return files[path];
        }

        private void Run(string command)
        {
            string[] words = command.Split(' ');
            if (command.StartsWith("DO_INFO -t root "))
            {
                List<string> jobs = Directory.GetDirectories(Dir()).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToList();
                answer = new Dictionary<string, List<string>> { { "gJOBS_LIST", jobs } };
                return;
            }
            if (command.StartsWith("DO_INFO -t ") && words[3] == "-e")
            {
                string[] entity = words[4].Split('/');
                if (words[2] != (entity[1] == "matrix" ? "matrix" : "step"))
                    throw new InvalidOperationException("no such entity");
                answer = Entity(entity[0], entity[1]).ToDictionary(p => p.Key, p => p.Value);
                return;
            }
            string[] parts = command.Split(',');
            Dictionary<string, string> args = parts.Skip(1).ToDictionary(p => p.Split('=')[0], p => p.Substring(p.IndexOf('=') + 1));
            Dictionary<string, List<string>> matrix = Entity(args["job"], "matrix");
            List<string> names = matrix["gROWname"];
            if (parts[0] == "matrix_rename_layer")
            {
                int row = names.IndexOf(args["layer"]);
                if (row < 0 || names.Contains(args["new_name"]))
                    throw new InvalidOperationException("cannot rename " + args["layer"]);
                names[row] = args["new_name"];
            }
            else if (parts[0] == "matrix_move_row")
            {
                int from = int.Parse(args["row"]) - 1, to = int.Parse(args["ins_row"]) - 1;
                foreach (List<string> values in matrix.Where(p => p.Key.StartsWith("gROW")).Select(p => p.Value))
                {
                    string value = values[from];
                    values.RemoveAt(from);
                    values.Insert(to, value);
                }
            }
            else
                throw new InvalidOperationException("unknown command: " + command);
        }
    }
}
