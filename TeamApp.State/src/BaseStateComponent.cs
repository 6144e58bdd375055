/*
 * Persists a state class as JSON in a file named after the component: Save writes this instance,
 * and Load builds a fresh one from the file. Subclasses pass their own type as ComponentType.
 */
using System.Text.Json;

namespace TeamApp.State
{
	public class BaseStateComponent<ComponentType>
	{
		private readonly string _filename;
		private readonly string _componentName;
		public BaseStateComponent(string componentName)
		{
			_componentName = componentName;
			_filename = LocalPath(componentName + ".json");
		}

		private string LocalPath(string filename)
		{
			return @"";
		}
		public bool Save()
		{
			// The cast throws InvalidCastException unless this instance is itself a ComponentType.
			File.WriteAllText(_filename, JsonSerializer.Serialize<ComponentType>((ComponentType)(object)this));
			return true;
		}

		public ComponentType Load()
		{
			ComponentType component = (ComponentType)Activator.CreateInstance(typeof(ComponentType))!;
			if (File.Exists(_filename))
			{
				string contents = File.ReadAllText(_filename);
				if (!string.IsNullOrWhiteSpace(contents))
				{
					component = JsonSerializer.Deserialize<ComponentType>(contents)!;
				}
			}
			return component;
		}
	}
}
