namespace TratarExecucaoUnicaInstancia
{
    public class ControlarInstancia
    {
        public bool ControleInstancia()
        {
            //Instancia das variaveis de controle
            bool permitirExecucao = true;
            System.Diagnostics.Process[] instanciaProcessos = System.Diagnostics.Process.GetProcesses();
            System.Diagnostics.Process processoAtual = System.Diagnostics.Process.GetCurrentProcess();
            string nomeprocessoAtual = processoAtual.ProcessName;
            int instanciaAberta = 0;

            //Verifica se o processo esta sendo executado varias vezes.
            foreach (System.Diagnostics.Process s in instanciaProcessos)
            {
                // Matches by process name only, so any process with the same name counts,
                // including one started from another path; the current process is in the list too.
                string nomeProcesso;
                // A process that exited after the list was taken is no other instance.
                try { nomeProcesso = s.ProcessName; }
                catch (System.InvalidOperationException) { continue; }
                if (nomeProcesso == nomeprocessoAtual)
                {
                    instanciaAberta += 1;
                    // One match is this process itself; a second means another copy is running.
                    if (instanciaAberta > 1)
                    {
                        permitirExecucao = false;
                        // No need to count further.
                        break;
                    }
                }
            }
            return permitirExecucao;
        }
    }
}
