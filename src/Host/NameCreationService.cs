/*
 * Suggests default design-time names by scanning a container for components of exactly the
 * requested type and reading the number that follows the type name in each site name. If the
 * lowest number is above 1 it returns the one just below it; otherwise it returns one past the
 * highest. Name checks accept every name. Defining TRACE keeps the Trace.WriteLine call compiled
 * in this file.
 */
#define TRACE
using System;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel;
using System.Diagnostics;

namespace Host
{	
	public class NameCreationService : INameCreationService
    {
        public NameCreationService()
        {
        } 
 
        string INameCreationService.CreateName(System.ComponentModel.IContainer container, System.Type type)
        {
            ComponentCollection components = container.Components;
            int minCount = int.MaxValue;
            int maxCount = int.MinValue;
            int count = 0;
            for (int i=0; i < components.Count; i++)
            {
                Component comp = components[i] as Component;
                // Only an exact type match counts, so components of a subclass of type are ignored
                // here.
                if (comp.GetType() == type) 
                {
                    count++;
                    string name = comp.Site.Name;
                    if (name.StartsWith(type.Name))
                    {
                        try
                        {
                            // A name such as ButtonX makes int.Parse throw. The exception is
                            // traced and swallowed, so that component still adds to count but
                            // changes neither minCount nor maxCount.
                            int nSuffix = int.Parse(name.Substring(type.Name.Length));
                            if (nSuffix < minCount)
                            {
                                minCount = nSuffix;
                            }
                            if (nSuffix > maxCount)
                            {
                                maxCount = nSuffix;
                            }
                        }
                        catch(Exception ex)
                        {
                           System.Diagnostics.Trace.WriteLine(ex.ToString()); 
                        }
                    }
                }
            }

            if (count == 0)
            {
                return type.Name + "1";
            }
            else
            {
                // Example: Button2 and Button3 give minCount 2, so the result is Button1. Button1
                // and Button3 give minCount 1 and maxCount 3, so the result is Button4. Gaps
                // between the lowest and highest numbers are never filled.
                if (minCount > 1)
                {
                    int min1=minCount-1;
                    return type.Name + min1.ToString();
                }
                else
                {
                    int min2=maxCount+1;
                    return type.Name + min2.ToString();
                }
            }
        }
            
        bool INameCreationService.IsValidName(string name)
        {
            return true;
        }

        void INameCreationService.ValidateName(string name)
        {
        }
    }
}
