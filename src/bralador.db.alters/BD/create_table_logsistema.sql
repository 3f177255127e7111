CREATE TABLE `logsistema_tmp`(
  `IdEmpresa` int(11) DEFAULT NULL,
  `IdUsuario` int(11) DEFAULT NULL,
  KEY `IdEmpresa` (`IdEmpresa`),
  KEY `IdUsuario` (`IdUsuario`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci