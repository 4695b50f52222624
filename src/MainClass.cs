/*
 * Runs a small interpreter over a script file whose statements are separated by "Sh" and whose
 * words are separated by "-". Main keeps every declared Variable in one list for the whole run. A
 * "Mur" statement adds or retypes a named variable, and a "Meow" statement increments, decrements
 * or prints a variable found by name. Statements run in file order, so a variable must be declared
 * before a "Meow" statement can reach it; earlier statements naming it are skipped silently.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace MeowMur_Interpreater
{
    class MainClass
    {
        public static void Main(string[] args)
        {
            //Задает список переменных
            List<Variable> variables = new List<Variable>();

            // Выбор файла для запуска
            string AddressOfFile;
            if (args.Length > 0)
            {
                Console.WriteLine(args[0]);
                AddressOfFile = args[0];
            }
            else
            {
                AddressOfFile = Console.ReadLine();
            }


            // A missing file skips all parsing, but the key wait at the end still runs.
            if (File.Exists(AddressOfFile))
            {
                // считывание текста
                string textInFile = File.ReadAllText(AddressOfFile);

                // разделение строк
                string[] lines = textInFile.Split(new string[] { "Sh" }, StringSplitOptions.RemoveEmptyEntries);

                // Splitting happens at every "Sh", even inside a name, so a name containing it
                // breaks its statement apart. Only line breaks are trimmed, so a word with
                // surrounding spaces never matches.
                if (lines.Length > 0)
                {
                    for (int iLine = 0; iLine < lines.Length; iLine++)
                    {
                        // Line breaks around a statement are trimmed, then words are split on "-",
                        // and empty pieces are dropped, so "Meow--x" has the same words as "Meow-x".
                        string[] coms = lines[iLine].Trim('\r', '\n').Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries);
                        if (coms.Length > 0)
                        {
                            // поиск варибалей
                            if (coms[0] == "Meow" && coms.Length == 3)
                            {
                                // Names match exactly and case-sensitively, and an unknown name or
                                // operation word does nothing. Example:
                                // "Mur-x-MeowShMeow-x-MeowMeowShMeow-x-Gr" declares x as Integer,
                                // raises it from 0 to 1, then prints 1.
                                Variable variable = variables.Find(y => y.name == coms[1]);
                                if (variable != null)
                                {
                                    if (coms[2] == "MeowMeow")
                                    {
                                        variable.Inc();
                                    }
                                    else if (coms[2] == "MurMur")
                                    {
                                        variable.Dec();
                                    }
                                    else if (coms[2] == "Gr")
                                    {
                                        variable.Show();
                                    }
                                }
                            }
                            // создание переменной
                            else if (coms[0] == "Mur" && coms.Length == 3)
                            {
                                // The lookup keeps names unique. Redeclaring only changes the type
                                // and keeps the data, so an Integer holding 5 that is redeclared
                                // with "Mur" prints true.
                                Variable variable = variables.Find(x => x.name == coms[1]);
                                if (variable == null)
                                {
                                    Variable new_var = new Variable(coms[1]);
                                    variables.Add(new_var);

                                    // A type word other than "Meow" or "Mur" leaves the new
                                    // variable Undefined, so it prints null and ignores Inc and
                                    // Dec.
                                    if (coms[2] == "Meow")
                                    {
                                        new_var.type = VariableType.Integer;
                                    }
                                    if (coms[2] == "Mur")
                                    {
                                        new_var.type = VariableType.Bool;
                                    }
                                }
                                else
                                {
                                    if (coms[2] == "Meow")
                                    {
                                        variable.type = VariableType.Integer;
                                    }
                                    if (coms[2] == "Mur")
                                    {
                                        variable.type = VariableType.Bool;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            Console.ReadKey();
        }
    }
}
