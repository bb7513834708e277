// STAND-IN for the PCB CAM host's SyvoBex library, which talks to the running host; the host is
// not rebuilt here. This one keeps a job database in plain files under JOBS_DIR (default
// stubs/jobs): a folder per job holding `matrix` and one file per step, each of lines
// `gNAME=value value ...`. It prints every command as the host's log and carries out only the
// commands that LayerRenameSort sends. Each file is read once; changes stay in memory.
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

        public Gencom GEN
        {
            get { return this; }
        }

        public void Vof()
        {
            off = true;
        }

        public void Von()
        {
            off = false;
        }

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
            {
                if (!File.Exists(path))
                    throw new InvalidOperationException("no such entity: " + job + "/" + name);
                files[path] = File.ReadAllLines(path).Where(l => l.Contains("=")).ToDictionary(
                    l => l.Substring(0, l.IndexOf('=')),
                    l => l.Substring(l.IndexOf('=') + 1).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList());
            }
            return files[path];
        }

        private void Run(string command)
        {
            string[] words = command.Split(' ');
            if (words[0] == "DO_INFO" && words[1] == "-t" && words[2] == "root")
            {
                answer = new Dictionary<string, List<string>>();
                answer["gJOBS_LIST"] = Directory.GetDirectories(Dir()).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToList();
                return;
            }
            if (words[0] == "DO_INFO" && words[1] == "-t" && words[3] == "-e")
            {
                string[] entity = words[4].Split('/');
                if (entity.Length != 2 || (words[2] == "matrix") != (entity[1] == "matrix") || (words[2] != "matrix" && words[2] != "step"))
                    throw new InvalidOperationException("no such entity: " + words[4]);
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
                    throw new InvalidOperationException("cannot rename " + args["layer"] + " to " + args["new_name"]);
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
