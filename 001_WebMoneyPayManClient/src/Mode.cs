/*
 * Holds one selectable mode as a display name paired with its numeric code.
 */
namespace WebMoneyPayManClient
{
    public class Mode
    {
        public string Name { get; set; }

        public int Number { get; set; }

        public Mode()
        {

        }
        public Mode(string name, int number)
        {
            this.Name = name;
            this.Number = number;
        }
    }
}
