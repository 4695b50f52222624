/*
 * Holds one named script value as an int whose meaning depends on its type tag. Integer counts up
 * and down, Bool treats any positive value as true, and Undefined prints null and ignores Inc and
 * Dec.
 */
using System;

namespace MeowMur_Interpreater
{
    enum VariableType
    {
        Undefined,
        Integer,
        Bool
    }
    class Variable
    {
        public int data;
        public VariableType type;

        public string name;

        public Variable(string _name)
        {
            name = _name;
            data = 0;
            type = VariableType.Undefined;
        }

        /// <summary>
        /// Values are dropped while the type is still Undefined.
        /// </summary>
        public void Set(int value)
        {
            if (type != VariableType.Undefined)
            {
                data = value;
            }
        }

        public void Show()
        {
            // A negative value left from an Integer retype prints false.
            if (type == VariableType.Bool)
            {
                Console.WriteLine(data > 0 ? "true" : "false");
            }
            else if (type == VariableType.Integer)
            {
                Console.WriteLine(data);
            }
            else Console.WriteLine("null");
        }
        public void Inc()
        {
            // For Bool, Inc and Dec set 1 or 0 instead of stepping, so repeated Inc stays true.
            if (type == VariableType.Bool)
            {
                data = 1;
            }
            else if (type == VariableType.Integer)
            {
                data++;
            }
        }
        public void Dec()
        {
            if (type == VariableType.Bool)
            {
                data = 0;
            }
            else if (type == VariableType.Integer)
            {
                data--;
            }
        }
    }
}
